/*
 * Decrypts incoming SRTP packets and hands the plaintext, as RTP, to an inner audio converter that
 * the factory builds for buffered input. Every output query, read and Dispose is passed straight
 * through to that inner converter. Per-party frame input, Flush and target sample rates are not
 * offered and throw NotSupportedException.
 */
using System;
using BrariTo;
using BrariTo.AudioConverter.Net;

namespace SRTPReplay
{
    public class SRTPAudioConverter : IAudioConverter
    {
        private readonly SrtpDecoder _decoder;
        private readonly IAudioConverter _converter;

        public SRTPAudioConverter(string encryptionKey, AudioConverterFactory factory)
        {
            // The decoder is created once per converter, so one key covers every packet passed
            // through this instance.
            _decoder = new SrtpDecoder(encryptionKey);
            _converter = factory.CreateAudioConverter((byte) InputAudioFormat.Buffer);
        }
        public void InputFrame(byte party, InputDataType type, ReadOnlySpan<byte> frame, uint length)
        {
            throw new NotSupportedException();
        }

        public void Flush()
        {
            throw new NotSupportedException();
        }

        public uint InputData(InputDataType dataType, ReadOnlySpan<byte> data, uint dataLength)
        {
            // The span is copied to an array for the decoder. That same array, with the length
            // Decrypt returns, is what reaches the inner converter.
            byte[] decryptedData = data.ToArray();
            uint inputLength = (uint)_decoder.Decrypt(decryptedData);
            return _converter.InputData(InputDataType.RTP, decryptedData, inputLength);
        }

        public uint GetNumberOfAvailableSamples()
        {
            return _converter.GetNumberOfAvailableSamples();
        }

        public uint ReadOutput(Span<short> sampleBuffer, uint numberOfSamples)
        {
            return _converter.ReadOutput(sampleBuffer, numberOfSamples);
        }

        public uint GetNumberOfAvailableBytes()
        {
            return _converter.GetNumberOfAvailableBytes();
        }

        public uint ReadOutputBytes(Span<byte> byteBuffer, uint numberOfBytes)
        {
            return _converter.ReadOutputBytes(byteBuffer, numberOfBytes);
        }

        public WaveFormatEx GetOutputFormat()
        {
            return _converter.GetOutputFormat();
        }

        public void Dispose()
        {
            _converter.Dispose();
        }

        public void AddTargetSampleRates(ReadOnlySpan<uint> sampleRates, uint length)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Adapts the caching transcoder to the audio converter interface. Each InputData call decodes one
 * encoded frame and stores the result, which the sample and byte accessors then report. The
 * constructor builds a transcoder client, cache file, directory garbage collector and cache for
 * the given call. Disposing the converter disposes that chain.
 */
using System;
using log4net;
using BrariTo.AudioConverter.Net;

namespace MotorolaAstroP25Replay
{
    public class MotorolaP25AudioConverter : IAudioConverter
    {
        private AudioTranscoderCache audioTranscoderCache;
        /// <summary>
        /// Holds only the latest frame's output; each InputData call replaces it.
        /// </summary>
        private byte[] lastDecodedData;

        public MotorolaP25AudioConverter(Uri baseUri, uint dataType, int callId, uint replayMode,
            AudioConverterFactory factory)
        {
            BuildAudioTranscoderCache(baseUri, dataType, callId, replayMode);
        }

        ~MotorolaP25AudioConverter()
        {
            Dispose(false);
        }

        public void InputFrame(byte party, InputDataType type, ReadOnlySpan<byte> frame, uint length)
        {
            throw new NotImplementedException();
        }

        public void Flush()
        {
            throw new NotImplementedException();
        }

        public uint InputData(InputDataType dataType, ReadOnlySpan<byte> data, uint dataLength)
        {
            var encodeBytes = data.ToArray();
            lastDecodedData = audioTranscoderCache.GetDecodedAudio(encodeBytes);
            // The whole input is always reported as consumed.
            return dataLength;
        }

        public uint GetNumberOfAvailableSamples()
        {
            // Two bytes make one 16-bit sample: a 640-byte result gives 320 samples.
            return (uint)lastDecodedData.Length / 2;
        }

        public uint ReadOutput(Span<short> data, uint length)
        {
            // The bytes of each pair are swapped before conversion, so on a little-endian machine
            // the first byte is the high one: 0x01, 0x02 give the sample 258.
            for (var i = 0; i < lastDecodedData.Length; i += 2)
                data[i / 2] = BitConverter.ToInt16(new[] { lastDecodedData[i + 1], lastDecodedData[i] }, 0);
            return (uint)lastDecodedData.Length / 2;
        }

        public uint GetNumberOfAvailableBytes()
        {
            return (uint)lastDecodedData.Length;
        }

        public uint ReadOutputBytes(Span<byte> byteBuffer, uint numberOfBytes)
        {
            throw new NotImplementedException();
        }

        public WaveFormatEx GetOutputFormat()
        {
            var waveFormatEx = new WaveFormatEx
            {
                FormatTag = 1,
                Channels = 1,
                SamplesPerSecond = 8000,
                BitsPerSample = 16,
                ExtraInfoSize = 0
            };


            waveFormatEx.BlockAlign = (ushort)(waveFormatEx.Channels * (waveFormatEx.BitsPerSample / 8));
            // Mono 16-bit PCM at 8000 Hz: BlockAlign is 1 * 2 = 2 and AverageBytesPerSecond is
            // 8000 * 2 = 16000, so one 320-byte cache block holds 20 ms.
            waveFormatEx.AverageBytesPerSecond = waveFormatEx.SamplesPerSecond * waveFormatEx.BlockAlign;
            return waveFormatEx;
        }

        public void AddTargetSampleRates(ReadOnlySpan<uint> sampleRates, uint length)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the cache also disposes the transcoder client it owns.
                audioTranscoderCache.Dispose();
            }
        }

        private void BuildAudioTranscoderCache(Uri baseUri, uint dataType,
            int callId, uint replayMode)
        {
            var client = new AudioTranscoderClient(baseUri, dataType);
            // The cache key combines the base URI text with the call id, so the same call replayed
            // through another service address uses a separate file.
            var ioCache =
                new CacheFileIo(new LockableFile(new FileIdentifier(baseUri.ToString(), callId)));
            // The preferred cache limit is 1024 * 1024 * 1024 = 1,073,741,824 bytes.
            var garbageCollector =
                new CacheGarbageCollector(
                    new CacheDirectory(CacheDirectory.SystemCacheDirectory),
                    1024 * 1024 * 1024);
            audioTranscoderCache = new AudioTranscoderCache(client, ioCache, garbageCollector, replayMode);
        }
    }
}

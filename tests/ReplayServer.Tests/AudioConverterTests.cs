/*
 * Exercises the audio converter through the factory and the IAudioConverter interface. Raw PCMU
 * and PCMA input, RTP packets chosen by payload type, and framed input held until Flush must all
 * decode to the G.711 values listed below. Dynamic payload types are resolved through rtpmap
 * attributes given beforehand. Argument, type and disposal misuse must throw. Each test builds its
 * own converter and drains its output with ReadAll, so one input's samples never mix with the
 * next.
 */
using System;
using System.Linq;
using System.Text;
using BrariTo.AudioConverter.Net;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// The converter library through its public API, over the native stand-in
    /// </summary>
    public class AudioConverterTests
    {
        /// <summary>
        /// The same eight bytes are fed as both u-law and A-law, and each byte pairs by index with
        /// the value at that index in MuLawValues or ALawValues. For example, 0x7F and 0xFF both
        /// give 0 under u-law.
        /// </summary>
        private static readonly byte[] Encoded = { 0x00, 0x0F, 0x55, 0x7F, 0x80, 0xD5, 0xF0, 0xFF };
        private static readonly short[] MuLawValues = { -32124, -16764, -716, 0, 32124, 716, 120, 0 };
        private static readonly short[] ALawValues = { -5504, -6784, -8, -848, 5504, 8, 688, 848 };

        /// <summary>
        /// A new converter per test keeps buffered input and output from leaking between tests.
        /// </summary>
        private static IAudioConverter Create()
        {
            return new AudioConverterFactory().CreateAudioConverter();
        }

        /// <summary>
        /// The array is sized to what is available and all of it is read, so the output is empty
        /// afterwards.
        /// </summary>
        private static short[] ReadAll(IAudioConverter converter)
        {
            short[] samples = new short[converter.GetNumberOfAvailableSamples()];
            converter.ReadOutput(samples, (uint)samples.Length);
            return samples;
        }

        /// <summary>
        /// Builds a 12-byte RTP header (version 2, sequence 1, timestamp 160, SSRC bytes 1 to 4)
        /// whose second byte carries the marker bit and payload type, then appends the payload.
        /// </summary>
        private static byte[] RtpPacket(byte payloadType, byte[] payload)
        {
            byte[] header = { 0x80, payloadType, 0, 1, 0, 0, 0, 160, 1, 2, 3, 4 };
            return header.Concat(payload).ToArray();
        }

        [Fact]
        public void PcmuAndPcmaDecodeToTheG711Values()
        {
            using (IAudioConverter converter = Create())
            {
                converter.InputData(InputDataType.PCMU, Encoded, (uint)Encoded.Length);
                Assert.Equal(MuLawValues, ReadAll(converter));

                converter.InputData(InputDataType.PCMA, Encoded, (uint)Encoded.Length);
                // Eight input bytes give 16 output bytes, two per sample, and none are left over
                // from the PCMU round, which shows that ReadAll drained the converter.
                Assert.Equal(Encoded.Length * 2, (int)converter.GetNumberOfAvailableBytes());
                byte[] bytes = new byte[Encoded.Length * 2];
                converter.ReadOutputBytes(bytes, (uint)bytes.Length);
                // The raw bytes are turned back into samples with BitConverter.ToInt16, so they
                // are compared in the machine's byte order.
                Assert.Equal(ALawValues, Enumerable.Range(0, Encoded.Length).Select(i => BitConverter.ToInt16(bytes, i * 2)));

                WaveFormatEx format = converter.GetOutputFormat();
                // Format tag 1 is WAVE_FORMAT_PCM, so the output is mono, 8 kHz, 16-bit linear
                // PCM.
                Assert.Equal(new[] { 1, 1, 8000, 16 }, new[] { format.FormatTag, format.Channels, (int)format.SamplesPerSecond, format.BitsPerSample });
            }
        }

        [Fact]
        public void RtpPacketsDecodeTheirPayloadByPayloadType()
        {
            using (IAudioConverter converter = Create())
            {
                byte[] ulaw = RtpPacket(0, Encoded);
                converter.InputData(InputDataType.RTP, ulaw, (uint)ulaw.Length);
                Assert.Equal(MuLawValues, ReadAll(converter));

                // A dynamic payload type is decoded as the rtpmap given before it says
                byte[] rtpmap = Encoding.ASCII.GetBytes("a=rtpmap:97 PCMA/8000\r\n");
                // An attribute line only records the mapping and yields no samples.
                converter.InputData(InputDataType.Attributes, rtpmap, (uint)rtpmap.Length);
                Assert.Equal(0u, converter.GetNumberOfAvailableSamples());
                // 0x80 | 97 sets the marker bit, so the converter must mask it off to find payload
                // type 97.
                byte[] alaw = RtpPacket(0x80 | 97, Encoded);
                converter.InputData(InputDataType.RTP, alaw, (uint)alaw.Length);
                Assert.Equal(ALawValues, ReadAll(converter));

                // Type 98 has no rtpmap and no static meaning, so the error message must name it.
                byte[] unmapped = RtpPacket(98, Encoded);
                Exception error = Assert.Throws<Exception>(() => converter.InputData(InputDataType.RTP, unmapped, (uint)unmapped.Length));
                Assert.Contains("98", error.Message);
            }
        }

        [Fact]
        public void InputFrameAndFlushGiveTheSamplesOfInputData()
        {
            using (IAudioConverter converter = Create())
            {
                // Two 4-byte frames are held back until Flush and then come out as the same eight
                // values as one 8-byte input.
                converter.InputFrame(0, InputDataType.PCMU, Encoded, 4);
                converter.InputFrame(0, InputDataType.PCMU, Encoded.Skip(4).ToArray(), 4);
                Assert.Equal(0u, converter.GetNumberOfAvailableSamples());
                converter.Flush();
                Assert.Equal(MuLawValues, ReadAll(converter));
            }
        }

        [Fact]
        public void MisuseThrows()
        {
            // No using block here, because Dispose is itself under test.
            IAudioConverter converter = Create();

            Exception native = Assert.Throws<Exception>(() => converter.InputData(InputDataType.G729, Encoded, (uint)Encoded.Length));
            Assert.Contains("type 11 is not supported", native.Message);

            // A length beyond the array, on input or on output, is refused with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.InputData(InputDataType.PCMU, Encoded, (uint)Encoded.Length + 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.ReadOutput(new short[2], 3));

            converter.Dispose();
            // Once disposed, input, counting and format queries all throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => converter.InputData(InputDataType.PCMU, Encoded, (uint)Encoded.Length));
            Assert.Throws<ObjectDisposedException>(() => converter.GetNumberOfAvailableSamples());
            Assert.Throws<ObjectDisposedException>(() => converter.GetOutputFormat());
        }
    }
}

/*
 * Feeds six u-law bytes to a converter from the factory and reads back as many 16-bit samples as
 * the converter reports available. It prints those samples beside the input bytes, then prints the
 * converter's output format. The using block disposes the converter after both reads.
 */
using System;
using BrariTo.AudioConverter.Net;

namespace Example
{
    /// <summary>
    /// Converts a few u-law bytes and prints the samples and the output format.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            byte[] ulaw = { 0xFF, 0x80, 0x00, 0x7F, 0xF0, 0x70 };

            using (IAudioConverter converter = new AudioConverterFactory().CreateAudioConverter())
            {
                converter.InputData(InputDataType.PCMU, ulaw, (uint)ulaw.Length);

                // The array is sized from the available count, so ReadOutput is asked for exactly
                // that many samples.
                short[] samples = new short[converter.GetNumberOfAvailableSamples()];
                converter.ReadOutput(samples, (uint)samples.Length);
                Console.WriteLine("u-law " + BitConverter.ToString(ulaw) + " -> " + string.Join(" ", samples));

                WaveFormatEx format = converter.GetOutputFormat();
                Console.WriteLine("format {0}, {1} channel(s), {2} Hz, {3} bits",
                    format.FormatTag, format.Channels, format.SamplesPerSecond, format.BitsPerSample);
            }
        }
    }
}

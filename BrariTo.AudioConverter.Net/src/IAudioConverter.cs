using System;

namespace BrariTo.AudioConverter.Net
{
    /// <summary>
    /// Each instance holds a native converter that Dispose releases. After that, the input, flush
    /// and read calls throw ObjectDisposedException. Every length or count argument must not exceed
    /// its span's length, or ArgumentOutOfRangeException is thrown before native code runs. A
    /// native error becomes an Exception with the native message. Samples are 16-bit values, so the
    /// sample and byte counts differ for the same audio.
    /// </summary>
    public interface IAudioConverter : IDisposable
    {
        /// <summary>
        /// Input audio to the AudioConverter
        /// </summary>
        /// <param name="party">The party number (current a noop)</param>
        /// <param name="type">The type of audio being input</param>
        /// <param name="frame">pointer to a byte buffer containing the audio</param>
        /// <param name="length">The length of the byte buffer</param>
        void InputFrame(byte party, InputDataType type, ReadOnlySpan<byte> frame, uint length);

        /// <summary>
        /// Flush the converted audio
        /// </summary>
        void Flush();

        /// <summary>
        /// Basically the same as the InputFrame method, but more efficient, with no lock, flush or float array copies
        /// the downside is that it is all handled internally
        /// </summary>
        /// <param name="dataType">The audio codec</param>
        /// <param name="data">pointer to the byte buffer</param>
        /// <param name="dataLength">The length of the byte buffer</param>
        /// <returns>The number of bytes processed</returns>
        uint InputData(InputDataType dataType, ReadOnlySpan<byte> data, uint dataLength);

        /// <summary>
        /// gets the number of available audio samples
        /// </summary>
        uint GetNumberOfAvailableSamples();

        /// <summary>
        /// Get <paramref name="numberOfSamples"/> output from the <paramref name="sampleBuffer"/>
        /// </summary>
        uint ReadOutput(Span<short> sampleBuffer, uint numberOfSamples);

        /// <summary>
        /// Gets details of the converted audio format.
        /// </summary>
        WaveFormatEx GetOutputFormat();

        /// <summary>
        /// Gets the number of available output bytes in the buffer.
        /// </summary>
        /// <returns>the availbale number of bytes</returns>
        uint GetNumberOfAvailableBytes();

        /// <summary>
        /// Gets <paramref name="numberOfBytes"/> of output from the buffer.
        /// </summary>
        /// <param name="byteBuffer">The buffer where the audio should be place.</param>
        /// <param name="numberOfBytes">The buffer size</param>
        uint ReadOutputBytes(Span<byte> byteBuffer, uint numberOfBytes);

        /// <summary>
        /// Adds target sample rates to the resmaplers so that converted data can be output in multiple sample rates.
        /// </summary>
        /// <param name="sampleRates">The sample rates that the AudioConverter needs to be capable of outputting.</param>
        /// <param name="length">The number of elements in the sampleRatesBuffer</param>
        void AddTargetSampleRates(ReadOnlySpan<uint> sampleRates, uint length);
    }
}

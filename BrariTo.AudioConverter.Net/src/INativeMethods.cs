/*
 * Seam between AudioConverter and one platform's native library. Each member maps to one native
 * entry point and takes the opaque handle from CreateAudioConverter. Each int-returning member
 * signals failure with a negative value, whose text GetLastAudioConverterErrorMessage then
 * supplies. Counts are nuint, so AudioConverter's uint arguments widen implicitly.
 */
using System;
using System.Text;

namespace BrariTo.AudioConverter.Net
{
    internal interface INativeMethods
    {
        void GetLastAudioConverterErrorMessage(StringBuilder buffer, nuint bufferSize);
        nuint CreateAudioConverter(byte numberOfParties);
        void DestroyAudioConverter(nuint converter);
        int InputFrame(nuint converter, byte party, InputDataType type, ReadOnlySpan<byte> frame, nuint length);
        int Flush(nuint converter);
        int InputData(nuint converter, InputDataType dataType, ReadOnlySpan<byte> data, nuint dataLength);
        int GetNumberOfAvailableSamples(nuint converter);
        int ReadOutput(nuint converter, Span<short> sampleBuffer, nuint numberOfSamples);
        int GetNumberOfAvailableBytes(nuint converter);
        int ReadOutputBytes(nuint converter, Span<byte> byteBuffer, nuint numberOfBytes);
        int GetOutputFormat(nuint converter, IntPtr buffer, nuint bufferSize);
        int AddTargetSampleRates(nuint converter, ReadOnlySpan<uint> sampleRates, nuint length);
    }
}

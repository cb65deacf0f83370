/*
 * Chosen by AudioConverterFactory whenever the OS is Linux. Each public member forwards to the
 * matching extern in the nested NativeMethods class and returns its result untouched, leaving
 * count checks and error handling to AudioConverter. The pinned address from each fixed block is
 * valid only until the native call returns, because the GC may move the span's memory afterwards.
 */
using System;
using System.Text;

namespace BrariTo.AudioConverter.Net
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Binds INativeMethods to libBrariTo.AudioConverter.so with cdecl calls. Each wrapper pins the
    /// span and passes its address with the caller's count unchanged.
    /// </summary>
    internal class Linux64NativeMethods : INativeMethods
    {
        /// <summary>
        /// The marshaller copies the native ANSI text back into buffer after the call; bufferSize
        /// is the capacity AudioConverter chose.
        /// </summary>
        public void GetLastAudioConverterErrorMessage(StringBuilder buffer, nuint bufferSize)
        {
            NativeMethods.GetLastAudioConverterErrorMessage(buffer, bufferSize);
        }

        /// <summary>
        /// Returns the opaque handle; AudioConverter treats zero as failure.
        /// </summary>
        public nuint CreateAudioConverter(byte numberOfParties)
        {
            return NativeMethods.CreateAudioConverter(numberOfParties);
        }

        public void DestroyAudioConverter(nuint converter)
        {
            NativeMethods.DestroyAudioConverter(converter);
        }

        /// <summary>
        /// Forwards to the entry point AudioConverterInputFrame; type travels as its byte value.
        /// </summary>
        public unsafe int InputFrame(nuint converter, byte party, InputDataType type, ReadOnlySpan<byte> frame, nuint length)
        {
            // MemoryMarshal.GetReference yields a ref to the first element even for a read-only
            // span, and fixed needs that ref to take the address.
            fixed (byte* audioFramePtr = &MemoryMarshal.GetReference(frame))
            {
                return NativeMethods.AudioConverterInputFrame(converter, party, type, audioFramePtr, length);
            }
        }

        /// <summary>
        /// Maps to the native AudioConverterFlush entry point.
        /// </summary>
        public int Flush(nuint converter)
        {
            return NativeMethods.AudioConverterFlush(converter);
        }

        public int GetNumberOfAvailableSamples(nuint converter)
        {
            return NativeMethods.GetNumberOfAvailableSamples(converter);
        }

        public int GetNumberOfAvailableBytes(nuint converter)
        {
            return NativeMethods.GetNumberOfAvailableBytes(converter);
        }

        /// <summary>
        /// buffer already points to unmanaged memory, so unlike the span methods nothing is pinned.
        /// </summary>
        public int GetOutputFormat(nuint converter, IntPtr buffer, nuint bufferSize)
        {
            return NativeMethods.GetOutputFormat(converter, buffer, bufferSize);
        }

        /// <summary>
        /// Native code writes through bytePtr; it receives only the pointer and numberOfBytes, not
        /// the span's length.
        /// </summary>
        public unsafe int ReadOutputBytes(nuint converter, Span<byte> byteBuffer, nuint numberOfBytes)
        {
            fixed (byte* bytePtr = &MemoryMarshal.GetReference(byteBuffer))
            {
                return NativeMethods.ReadOutputBytes(converter, bytePtr, numberOfBytes);
            }
        }

        /// <summary>
        /// numberOfSamples counts shorts, matching the short* element type.
        /// </summary>
        public unsafe int ReadOutput(nuint converter, Span<short> sampleBuffer, nuint numberOfSamples)
        {
            fixed (short* sampleBufferPtr = &MemoryMarshal.GetReference(sampleBuffer))
            {
                return NativeMethods.ReadOutput(converter, sampleBufferPtr, numberOfSamples);
            }
        }

        public unsafe int InputData(nuint converter, InputDataType dataType, ReadOnlySpan<byte> data, nuint dataLength)
        {
            fixed (byte* dataPtr = &MemoryMarshal.GetReference(data))
            {
                return NativeMethods.InputData(converter, dataType, dataPtr, dataLength);
            }
        }

        public unsafe int AddTargetSampleRates(nuint converter, ReadOnlySpan<uint> sampleRates, nuint length)
        {
            fixed (uint* sampleRatesPtr =&MemoryMarshal.GetReference(sampleRates))
            {
                return NativeMethods.AddTargetSampleRates(converter, sampleRatesPtr, length);
            }
        }

        /// <summary>
        /// Keeps the raw extern declarations private so only the span-based wrappers above are
        /// reachable.
        /// </summary>
        private static class NativeMethods
        {

            /// <summary>
            /// CharSet.Ansi marshals the StringBuilder as a narrow char buffer; with best-fit
            /// mapping off and ThrowOnUnmappableChar on, characters without an ANSI equivalent
            /// throw instead of being swapped for look-alikes.
            /// </summary>
            [DllImport("libBrariTo.AudioConverter.so", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, CallingConvention = CallingConvention.Cdecl)]
            public static extern void GetLastAudioConverterErrorMessage(StringBuilder buffer, nuint bufferSize);

            /// <summary>
            /// nuint is pointer-sized, so the handle keeps its full width whatever the process
            /// width.
            /// </summary>
            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern nuint CreateAudioConverter(byte numberOfParties);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern void DestroyAudioConverter(nuint converter);

            /// <summary>
            /// Raw pointer parameters require unsafe; the wrappers pass addresses pinned by fixed.
            /// </summary>
            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern unsafe int AudioConverterInputFrame(nuint converter, byte party, InputDataType type, byte* frame, nuint length);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern int AudioConverterFlush(nuint converter);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern unsafe int InputData(nuint converter, InputDataType dataType, byte* data, nuint dataLength);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumberOfAvailableSamples(nuint converter);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern unsafe int ReadOutput(nuint converter, short* sampleBuffer, nuint numberOfSamples);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumberOfAvailableBytes(nuint converter);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern unsafe int ReadOutputBytes(nuint converter, byte* byteBuffer, nuint numberOfBytes);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetOutputFormat(nuint converter, IntPtr buffer, nuint bufferSize);

            [DllImport("libBrariTo.AudioConverter.so", CallingConvention = CallingConvention.Cdecl)]
            public static extern unsafe int AddTargetSampleRates(nuint converter, uint* sampleRates, nuint length);
        }
    }
}

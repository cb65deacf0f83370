/*
 * Wraps one native converter handle behind IAudioConverter. The constructor gets the handle
 * through the platform INativeMethods. Each public method except Dispose then rejects use after
 * disposal, checks that the requested count fits the given span, and calls native code. A negative
 * native result becomes an exception carrying the native error text, and non-negative results come
 * back as uint counts. Audio goes in through InputFrame or InputData and comes out through
 * ReadOutput or ReadOutputBytes; Dispose, or else the finalizer, releases the handle once.
 */
using System;

namespace BrariTo.AudioConverter.Net
{
    using System.Runtime.InteropServices;
    using System.Text;

    internal sealed class AudioConverter : IAudioConverter
    {
        private readonly INativeMethods _nativeMethods;
        /// <summary>
        /// Opaque native converter handle; zero is the creation failure signal checked in the
        /// constructor.
        /// </summary>
        private readonly nuint _handle;
        /// <summary>
        /// Set after DestroyAudioConverter runs; it blocks a second release and every later call on
        /// the freed handle.
        /// </summary>
        private bool _disposed;

        public AudioConverter(INativeMethods nativeMethods, byte numberOfParties)
        {
            _nativeMethods = nativeMethods;
            // numberOfParties passes through unchanged; as a byte it is limited to 0 to 255.
            _handle = _nativeMethods.CreateAudioConverter(numberOfParties);
            if (_handle == UIntPtr.Zero)
            {
                // ThrowLastErrorMessage always throws, so construction ends with the native error
                // text as the message.
                ThrowLastErrorMessage();
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization; it
        /// releases the native handle when the wrapper is collected.
        /// </summary>
        ~AudioConverter()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set only after the native release, and SuppressFinalize then keeps the
            // finalizer from calling Dispose again.
            _nativeMethods.DestroyAudioConverter(_handle);
            _disposed = true;
            GC.SuppressFinalize(this);
        }

        public void InputFrame(byte party, InputDataType type, ReadOnlySpan<byte> frame, uint length)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            // The uint and int are compared as long, so nothing wraps; e.g. a 160-byte frame with
            // length 200 throws before any native call, while length 0 or 160 passes.
            if (length > frame.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "Length exceeds the size of the frame");
            }

            // Only a negative native result counts as failure; other values are discarded.
            if (_nativeMethods.InputFrame(_handle, party, type, frame, length) < 0)
            {
                ThrowLastErrorMessage();
            }
        }

        public void Flush()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            if (_nativeMethods.Flush(_handle) < 0)
            {
                ThrowLastErrorMessage();
            }
        }

        public uint InputData(InputDataType dataType, ReadOnlySpan<byte> data, uint dataLength)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            if (dataLength > data.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(dataLength), "Data length exceeds the size of the data");
            }

            var numberOfBytesInputted = _nativeMethods.InputData(_handle, dataType, data, dataLength);
            if (numberOfBytesInputted < 0)
            {
                ThrowLastErrorMessage();
            }

            // Negatives have already thrown, so the cast keeps the value; e.g. a native result of
            // 160 returns 160.
            return (uint)numberOfBytesInputted;
        }

        public uint GetNumberOfAvailableSamples()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            var result = _nativeMethods.GetNumberOfAvailableSamples(_handle);
            if (result < 0)
            {
                ThrowLastErrorMessage();
            }

            return (uint) result;
        }

        /// <summary>
        /// numberOfSamples counts 16-bit samples, not bytes; a 320-element buffer allows at most
        /// 320.
        /// </summary>
        public uint ReadOutput(Span<short> sampleBuffer, uint numberOfSamples)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            if (numberOfSamples > sampleBuffer.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfSamples), "Number of samples exceeds the size of the sample buffer");
            }

            var result = _nativeMethods.ReadOutput(_handle, sampleBuffer, numberOfSamples);
            if (result < 0)
            {
                ThrowLastErrorMessage();
            }

            return (uint) result;
        }

        public uint GetNumberOfAvailableBytes()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            var result = _nativeMethods.GetNumberOfAvailableBytes(_handle);
            if (result < 0)
            {
                ThrowLastErrorMessage();
            }

            return (uint)result;
        }
        public uint ReadOutputBytes(Span<byte> byteBuffer, uint numberOfBytes)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            if (numberOfBytes > byteBuffer.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfBytes), "Number of bytes exceeds the size of the byte buffer");
            }

            var result = _nativeMethods.ReadOutputBytes(_handle, byteBuffer, numberOfBytes);
            if (result < 0)
            {
                ThrowLastErrorMessage();
            }

            return (uint)result;
        }

        public WaveFormatEx GetOutputFormat()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            var buffer = Marshal.AllocHGlobal(Marshal.SizeOf<WaveFormatEx>());
            try
            {
                var structSize = _nativeMethods.GetOutputFormat(_handle, buffer, (nuint) Marshal.SizeOf<WaveFormatEx>());
                if (structSize < 0)
                {
                    ThrowLastErrorMessage();
                }

                // A reported size below the struct's 18 bytes is refused before reading; a larger
                // one passes, and only the first 18 bytes are copied into the struct.
                if (structSize < Marshal.SizeOf<WaveFormatEx>())
                {
                    throw new Exception($"Unexpected format size of {structSize} bytes, expected at least {Marshal.SizeOf<WaveFormatEx>()} bytes");
                }

                return Marshal.PtrToStructure<WaveFormatEx>(buffer);
            }
            finally
            {
                // Runs on every exit, including both exceptions above, so the unmanaged buffer is
                // always freed.
                Marshal.FreeHGlobal(buffer);
            }
        }

        public void AddTargetSampleRates(ReadOnlySpan<uint> sampleRates, uint length)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("AudioConverter is disposed");
            }

            if (length > sampleRates.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "Length exceeds the number of sample rates");
            }

            if (_nativeMethods.AddTargetSampleRates(_handle, sampleRates, length) < 0)
            {
                ThrowLastErrorMessage();
            }
        }


        /// <summary>
        /// Always throws. It copies the native last-error text into a 512-character StringBuilder,
        /// passes that capacity as the limit, and uses the text as the exception message; each
        /// caller invokes it straight after the failing native call.
        /// </summary>
        private void ThrowLastErrorMessage()
        {
            var buffer = new StringBuilder(512);
            _nativeMethods.GetLastAudioConverterErrorMessage(buffer, (nuint) buffer.Capacity);
            throw new Exception(buffer.ToString());
        }
    }
}

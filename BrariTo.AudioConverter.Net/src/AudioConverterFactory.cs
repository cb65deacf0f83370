/*
 * Creates converters bound to the native library for the running platform: Linux gets the Linux
 * binding, and other systems get the 32-bit Windows binding in an x86 process or the 64-bit one
 * otherwise.
 */
using System.Runtime.InteropServices;

namespace BrariTo.AudioConverter.Net
{
    public sealed class AudioConverterFactory : IAudioConverterFactory
    {
        public IAudioConverter CreateAudioConverter(byte numberOfParties = 1)
        {
            // Each call makes a new binding and a new native handle; the caller disposes the
            // result.
            return new AudioConverter(GetNativeMethods(), numberOfParties);
        }

        /// <summary>
        /// Get the correct native methods depending on the platform/architecture
        /// </summary>
        private static INativeMethods GetNativeMethods()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return new Linux64NativeMethods();
            }

            return RuntimeInformation.ProcessArchitecture == Architecture.X86
                ? new Win32NativeMethods()
                : new Win64NativeMethods();
        }
    }
}

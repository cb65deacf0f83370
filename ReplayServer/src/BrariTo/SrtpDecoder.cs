/*
 * Wraps a native SRTP decryption context: the constructor creates it for a named crypto suite,
 * Decrypt hands each packet to the native library, and Dispose or the finalizer destroys it.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTo
{
    internal class SrtpDecoder : IDisposable
    {
        private IntPtr decryptionContext;

        public SrtpDecoder(string cryptoSuite)
        {
            decryptionContext = SRTPDLL.CreateSRTPDecryptionContext(cryptoSuite);

            // A zero handle means the native side refused the suite, so construction fails instead
            // of leaving an unusable object.
            if (decryptionContext == IntPtr.Zero)
            {
                throw new ArgumentException("Unable to create decryption context for suite specified", "cryptoSuite");
            }
        }

        ~SrtpDecoder()
        {
            Dispose(false);
        }

        public int Decrypt(byte[] packet)
        {
            // The whole array length is passed as the packet size, and the native uint result is
            // returned as int.
            return (int) SRTPDLL.DecryptSRTPPacket(decryptionContext, packet, (uint) packet.Length);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            SRTPDLL.DestroySRTPDecryptionContext(decryptionContext);

            // Only explicit disposal clears the handle and suppresses the finalizer, so the
            // finalizer does not destroy the context again.
            if (disposing)
            {
                decryptionContext = IntPtr.Zero;
                GC.SuppressFinalize(this);
            }
        }

        private static class SRTPDLL
        {
            [DllImport("SRTPDLL.dll", EntryPoint = "CreateSRTPDecryptionContext", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr CreateSRTPDecryptionContext([MarshalAs(UnmanagedType.LPStr)] string cryptoSuite);

            [DllImport("SRTPDLL.dll", EntryPoint = "DecryptSRTPPacket", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint DecryptSRTPPacket(IntPtr context, [MarshalAs(UnmanagedType.LPArray)] byte[] data, uint dataLength);

            [DllImport("SRTPDLL.dll", EntryPoint = "DestroySRTPDecryptionContext", CallingConvention = CallingConvention.Cdecl)]
            public static extern void DestroySRTPDecryptionContext(IntPtr context);
        }
    }
}

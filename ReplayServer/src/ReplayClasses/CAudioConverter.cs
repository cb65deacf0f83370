/*
 * Wraps a native audio converter object from an unmanaged library, forwarding each call through
 * P/Invoke with the handle created in the constructor. Callers feed raw bytes with InputData, poll
 * CheckOutput, then pull short values with ReadOutput, and the finalizer releases the native
 * object. The second constructor hands an existing converter's handle to the native create call
 * along with a new type.
 */
using System;
using System.Runtime.InteropServices;

namespace ReplayClasses
{
    public class CAudioConverter
    {
        /// <summary>
        /// Native object handle, passed as the first argument to every native call and released
        /// only in the finalizer.
        /// </summary>
        private IntPtr m_ipDLL_Instance;

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_Create@@YAPAXE@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CAudioConverter_Create(byte byType);

        /// <summary>
        /// Overload that takes an existing native object, used when building a converter from a
        /// previous one.
        /// </summary>
        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_Create@@YAPAXPAVCConvert@@E@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CAudioConverter_Create(IntPtr pOldObj, byte byType);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_InputData@@YAKPAVCConvert@@PAXK@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint CAudioConverter_InputData(IntPtr pObj, byte[] byData, uint ulLength);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_CheckOutput@@YAKPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint CAudioConverter_CheckOutput(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_ReadOutput@@YAKPAVCConvert@@PAXK@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint CAudioConverter_ReadOutput(IntPtr pObj, short[] sData, uint ulLength);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_GetType@@YAEPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern byte CAudioConverter_GetType(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_GetErrorCode@@YAGPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern ushort CAudioConverter_GetErrorCode(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_Delete@@YAXPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern void CAudioConverter_Delete(IntPtr pObj);

        public CAudioConverter(uint uiType)
        {
            // The type is cast to a byte, so only its low byte reaches native code: 300 becomes
            // 44.
            m_ipDLL_Instance = CAudioConverter_Create((byte)uiType);
        }

        public CAudioConverter(CAudioConverter oldConverter, uint mUiDataType)
        {
            // oldConverter must be non-null, or reading its handle throws a
            // NullReferenceException.
            m_ipDLL_Instance = CAudioConverter_Create(oldConverter.m_ipDLL_Instance, (byte)mUiDataType);
        }

        ~CAudioConverter()
        {
            // Runs on the garbage collector's finalizer thread at an unpredictable time.
            CAudioConverter_Delete(m_ipDLL_Instance);
        }

        public virtual uint InputData(byte[] byData, uint ulLength)
        {
            return CAudioConverter_InputData(m_ipDLL_Instance, byData, ulLength);
        }

        public virtual uint CheckOutput()
        {
            return CAudioConverter_CheckOutput(m_ipDLL_Instance);
        }

        public virtual uint ReadOutput(ref short[] sData, uint ulLength)
        {
            // The native side writes into the array passed in, so sData must be allocated large
            // enough for ulLength.
            return CAudioConverter_ReadOutput(m_ipDLL_Instance, sData, ulLength);
        }

        public virtual uint GetAudioType()
        {
            // The native type is returned as a byte and widened to uint.
            return (uint)CAudioConverter_GetType(m_ipDLL_Instance);
        }

        public virtual ushort GetErrorCode()
        {
            return (ushort)CAudioConverter_GetErrorCode(m_ipDLL_Instance);
        }
    }
}

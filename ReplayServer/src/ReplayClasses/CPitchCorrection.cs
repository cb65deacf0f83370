/*
 * Wraps one native pitch-correction object. It is created through PitchDLL.dll in a 32-bit process
 * or through PitchDLLx64.dll in a 64-bit one. The choice is made once in the constructor, and
 * every later call, including the delete in the finalizer, goes to the same library with the same
 * handle. Callers set the speed with ReplaySpeed, may reset the object with Reinitialize, and pass
 * 16-bit audio through ProcessSamples. ProcessSamples turns byte lengths into sample counts and
 * returns the output count that the native call writes back.
 */
using System;
using System.Runtime.InteropServices;
using log4net.Config;
using log4net.Core;
using log4net;

namespace ReplayClasses
{
    /// <summary>
    /// Summary description for CPitchCorrection.
    /// </summary>
    internal class CPitchCorrection
    {
        // IntPtr is the same as void*
        private IntPtr m_ipPitchDLL;
        /// <summary>
        /// Set once from the pointer size. Every native call checks it, so the handle only ever
        /// reaches the library that created it.
        /// </summary>
        private bool b_is64BitProcess;

        /// <summary>
        /// 32-bit exports. The decorated entry-point names must match the native DLL exactly, or
        /// the call throws when made.
        /// </summary>
        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Create@@YAPAXXZ", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CPitchDLL_Create();

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_ReplaySpeed@@YAHPAVCPitchDLL@@M@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLL_ReplaySpeed(IntPtr pObj, float fRate);

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Reinitialize@@YAHPAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLL_Reinitialize(IntPtr pObj);

        /// <summary>
        /// Takes the output array, the count already in it, and the room left; the native side can
        /// change that room count through the ref.
        /// </summary>
        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_ProcessSamples@@YAHPAVCPitchDLL@@PAEI1IAAI@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLL_ProcessSamples(IntPtr pObj, byte[] byInputData, uint uiNumInputSamples, byte[] byOutputData, uint lSamplesAlreadyProcessed, ref uint uiNumOutputSamples);

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Delete@@YAXPAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern void CPitchDLL_Delete(IntPtr pObj);

        /// <summary>
        /// 64-bit counterparts with the same signatures; only the decorated names differ.
        /// </summary>
        [DllImport("PitchDLLx64.dll", EntryPoint = "?CPitchDLL_Create@@YAPEAXXZ", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CPitchDLLx64_Create();

        [DllImport("PitchDLLx64.dll", EntryPoint = "?CPitchDLL_ReplaySpeed@@YAHPEAVCPitchDLL@@M@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLLx64_ReplaySpeed(IntPtr pObj, float fRate);

        [DllImport("PitchDLLx64.dll", EntryPoint = "?CPitchDLL_Reinitialize@@YAHPEAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLLx64_Reinitialize(IntPtr pObj);

        [DllImport("PitchDLLx64.dll", EntryPoint = "?CPitchDLL_ProcessSamples@@YAHPEAVCPitchDLL@@PEAEI1IAEAI@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CPitchDLLx64_ProcessSamples(IntPtr pObj, byte[] byInputData, uint uiNumInputSamples, byte[] byOutputData, uint lSamplesAlreadyProcessed, ref uint uiNumOutputSamples);

        [DllImport("PitchDLLx64.dll", EntryPoint = "?CPitchDLL_Delete@@YAXPEAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern void CPitchDLLx64_Delete(IntPtr pObj);

        #region Constructors
        public CPitchCorrection()
        {
            b_is64BitProcess = IntPtr.Size == 8;
            // The native object is created here and deleted by the finalizer.
            m_ipPitchDLL = b_is64BitProcess ? CPitchDLLx64_Create() : CPitchDLL_Create();
        }


        ~CPitchCorrection()
        {
            // Nothing was created when the constructor failed
            if (m_ipPitchDLL != IntPtr.Zero)
            {
                if (b_is64BitProcess)
                    CPitchDLLx64_Delete(m_ipPitchDLL);
                else
                    CPitchDLL_Delete(m_ipPitchDLL);
            }
        }
        #endregion


        #region Operations

        public int ReplaySpeed(float fRate)
        {
            // The native call takes the rate as an offset from 100: 100 passes 0, 150 passes 50
            // and 80 passes -20.
            float fReplaySpeed = fRate - 100;

            return b_is64BitProcess
                ? CPitchDLLx64_ReplaySpeed(m_ipPitchDLL, fReplaySpeed)
                : CPitchDLL_ReplaySpeed(m_ipPitchDLL, fReplaySpeed);
        }


        public int Reinitialize()
        {
            return b_is64BitProcess
                ? CPitchDLLx64_Reinitialize(m_ipPitchDLL)
                : CPitchDLL_Reinitialize(m_ipPitchDLL);
        }


        public UInt32 ProcessSamples(byte[] byInputData, ref byte[] byOutputData, UInt32 lSamplesAlreadyPresent)
        {
            // Both counts are byte lengths divided by four; for example, 4096 input bytes give
            // 1024.
            uint uiNumInputSamples = (uint)((byInputData.Length / 2) / 2); // 16-bits or 2-bytes per sample
            // Room left in the output: an 8192-byte buffer with 1000 already present passes 2048 -
            // 1000 = 1048.
            uint uiNumOutputSamples = (uint)((byOutputData.Length / 2) / 2 - lSamplesAlreadyPresent); // 16-bits or 2-bytes per sample

            if (b_is64BitProcess)
            {
                CPitchDLLx64_ProcessSamples(m_ipPitchDLL, byInputData, uiNumInputSamples, byOutputData, lSamplesAlreadyPresent, ref uiNumOutputSamples);
            }
            else
            {
                CPitchDLL_ProcessSamples(m_ipPitchDLL, byInputData, uiNumInputSamples, byOutputData, lSamplesAlreadyPresent, ref uiNumOutputSamples);
            }

            // Returns the count as the native call leaves it through the ref, not the native
            // return code.
            return uiNumOutputSamples;
        }

        public UInt32 ProcessSamples(byte[] byInputData, long iInputOffset, long iInputLen, ref byte[] byOutputData, UInt32 uiSamplesProcessed)
        {
            // The native call reads from the start of its array, so the requested range is copied
            // out first. A range past the end of byInputData makes Array.Copy throw.
            byte[] byInputSlice = new byte[iInputLen];
            Array.Copy(byInputData, iInputOffset, byInputSlice, 0, iInputLen);

            // Counted from iInputLen, not from the whole source array.
            uint uiNumInputSamples = (uint)((iInputLen / 2) / 2); // 16-bits or 2-bytes per sample
            uint uiNumOutputSamples = (uint)((byOutputData.Length / 2) / 2 - uiSamplesProcessed); // 16-bits or 2-bytes per sample

            if (b_is64BitProcess)
            {
                CPitchDLLx64_ProcessSamples(m_ipPitchDLL, byInputSlice, uiNumInputSamples, byOutputData, uiSamplesProcessed, ref uiNumOutputSamples);
            }
            else
            {
                CPitchDLL_ProcessSamples(m_ipPitchDLL, byInputSlice, uiNumInputSamples, byOutputData, uiSamplesProcessed, ref uiNumOutputSamples);
            }

            return uiNumOutputSamples;
        }

        #endregion
    }
}

/*
 * Buffer-fill callback type and the wave sample format codes for PCM and float.
 */
using System;

namespace ReplayPlugin.WaveOut
{
    public delegate void BufferFillEventHandler(IntPtr data, int size);

    public enum WaveFormats : int
    {
        Pcm = 1,
        Float = 3
    }
}

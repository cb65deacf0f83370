/*
 * GetOutputFormat copies the output format from native memory into this struct; Pack = 1 and Size
 * = 18 keep the seven fields in order with no padding.
 */
using System.Runtime.InteropServices;

namespace BrariTo.AudioConverter.Net
{
    [StructLayout(LayoutKind.Sequential, Size = 18, Pack = 1)]
    public struct WaveFormatEx
    {
        public ushort FormatTag;
        public ushort Channels;
        public uint SamplesPerSecond;
        public uint AverageBytesPerSecond;
        public ushort BlockAlign;
        public ushort BitsPerSample;
        public ushort ExtraInfoSize;
    }
}

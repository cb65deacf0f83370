// Stand-in for the third-party g711audio library, which no package registry serves: the one
// member the replay code calls, handing the work on to NAudio's G.711 u-law codec.
using System;

namespace g711audio
{
    public static class MuLawEncoder
    {
        /// <summary>
        /// Encodes 16-bit little-endian PCM as one u-law byte per sample
        /// </summary>
        public static byte[] MuLawEncode(byte[] pcm)
        {
            byte[] encoded = new byte[pcm.Length / 2];
            for (int i = 0; i < encoded.Length; i++)
            {
                encoded[i] = NAudio.Codecs.MuLawEncoder.LinearToMuLawSample(BitConverter.ToInt16(pcm, i * 2));
            }

            return encoded;
        }
    }
}

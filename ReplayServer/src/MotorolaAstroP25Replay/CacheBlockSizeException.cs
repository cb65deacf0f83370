/*
 * Signals a short cache block read; as a CacheException it makes the audio cache delete its file.
 */
using System;

namespace MotorolaAstroP25Replay
{
    [Serializable]
    public class CacheBlockSizeException : CacheException
    {
        public CacheBlockSizeException(int bytesRead, int expected) : base("Unexpected number of bytes read " +
                                                                           bytesRead + " expected " + expected)
        {
        }
    }
}

/*
 * Wraps a storage error as a CacheException and keeps it as the inner exception.
 */
using System;

namespace MotorolaAstroP25Replay
{
    [Serializable]
    public class CacheFileIoException : CacheException
    {
        public CacheFileIoException(Exception inner) : base(inner)
        {
        }
    }
}

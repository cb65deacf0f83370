using System;

namespace MotorolaAstroP25Replay
{
    // Base class for all exceptions related to cache IO
    [Serializable]
    public class CacheException : Exception
    {
        /// <summary>
        /// The message is left empty; the detail is carried by the inner exception.
        /// </summary>
        public CacheException(Exception inner) : base(string.Empty, inner) { }
        public CacheException(string message) : base(message) { }
    }
}

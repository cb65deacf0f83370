/*
 * Exception types for the audio transcoding client; the no-resource exception is thrown when no
 * valid decoding session can be opened after all retries.
 */
using System;

namespace MotorolaAstroP25Replay
{
    [Serializable]
    internal class AudioTranscodingServiceMissingUrlException : Exception
    {
        public AudioTranscodingServiceMissingUrlException()
        {
        }
    }

    [Serializable]
    public class AudioTranscodingServiceNoResourceException : Exception
    {
        public AudioTranscodingServiceNoResourceException()
        {
        }

        public AudioTranscodingServiceNoResourceException(string message) : base(message)
        {
        }

        public AudioTranscodingServiceNoResourceException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

using System;

namespace MotorolaAstroP25Replay
{
    /// <summary>
    /// Interface for transcoder client objects
    /// </summary>
    public interface IAudioTranscoderClient : IDisposable
    {
        /// <summary>
        /// gets the service uri
        /// </summary>
        Uri ServiceUri { get; }

        /// <summary>
        /// Transcode audio
        /// </summary>
        /// <param name="encodeBytes">The data in an encoded form</param>
        /// <returns>The decoded data which is PCM time domain</returns>
        byte[] TranscodeAudio(byte[] encodeBytes);
    }
}

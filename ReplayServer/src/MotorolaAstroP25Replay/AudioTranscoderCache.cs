/*
 * Serves decoded audio for one call. It reads the audio from a per-call cache file when the file
 * already holds it; otherwise it asks the remote transcoder and appends the result to the file.
 * The constructor refreshes the file's modification time before letting the garbage collector trim
 * the cache directory, so the current file counts as the newest. Reads and appends share the
 * cursor inside the cache file object, so frames are served in the order they were cached. After
 * the first cache error the file is deleted, and every later request goes straight to the
 * transcoder.
 */
using System;
using System.Reflection;
using log4net;

namespace MotorolaAstroP25Replay
{
    public class AudioTranscoderCache : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int TripleBufferedFullRateAudioSize = 33;
        private const int TripleBufferedHalfRateAudioSize = 21;
        private const int QuadBufferedAudioSize = 28;
        /// <summary>
        /// Replay mode value for which the cache is bypassed entirely; any other value allows
        /// caching.
        /// </summary>
        private const uint LiveAcquireReplay = 1;
        private readonly IAudioTranscoderClient audioTranscoderClient;
        private readonly ICacheFileIo cacheFileIo;
        /// <summary>
        /// Set only by HandleCacheError and never cleared, so one failure disables the cache for
        /// the rest of this object's life.
        /// </summary>
        private bool cacheFailed;
        private readonly uint replayMode;

        public AudioTranscoderCache(IAudioTranscoderClient audioTranscoderClient, ICacheFileIo cacheFileIo,
            ICacheGarbageCollector cacheGarbageCollector,
            uint replayMode)
        {
            this.replayMode = replayMode;
            this.cacheFileIo = cacheFileIo;
            this.audioTranscoderClient = audioTranscoderClient;

            Log.InfoFormat(@"Using cache file: ""{0}""", this.cacheFileIo.LockableFile.FileIdentifier.File.FullName);
            this.cacheFileIo.UpdateFileModificationTime();
            cacheGarbageCollector.RemoveAsNeeded();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public byte[] GetDecodedAudio(byte[] encodedData)
        {
            if (OkToCacheAudio())
                try
                {
                    // Example: a 33-byte frame asks for 3 blocks, up to 960 bytes; if only 2
                    // blocks remain in the file, 640 bytes come back and are returned as they are.
                    var decodedData = cacheFileIo.GetNextData(DetermineNumberOfBlocksFromEncodedData(encodedData));
                    if (decodedData.Length != 0)
                    {
                        return decodedData;
                    }
                    
                    // Nothing is left in the file, so the frame is decoded remotely and the result
                    // extends the file, which also moves the read cursor past the new data.
                    return DoRemoteTranscodeAndWriteBack(encodedData);
                }
                catch (CacheException exception)
                {
                    Log.WarnFormat("Could not read from cache \"{0}\": {1}", cacheFileIo.LockableFile.FileIdentifier.File,
                        exception);
                    HandleCacheError();
                }

            // Reached when caching is off or a read failed; after a failed read the frame is
            // decoded remotely and not written back.
            return audioTranscoderClient.TranscodeAudio(encodedData);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The transcoder client is owned by this cache and is disposed with it.
                audioTranscoderClient.Dispose();
            }
        }

        /// <summary>
        /// Example: 33 or 21 bytes give 3 blocks, 28 bytes give 4, and any other length, including
        /// 0, gives 2.
        /// </summary>
        private static int DetermineNumberOfBlocksFromEncodedData(byte[] encodedData)
        {
            const int numberOfBlocksInDoubleBuffered = 2;
            
            switch (encodedData.Length)
            {
                case TripleBufferedFullRateAudioSize:
                case TripleBufferedHalfRateAudioSize:
                    return numberOfBlocksInDoubleBuffered + 1;
                case QuadBufferedAudioSize:
                    return numberOfBlocksInDoubleBuffered + 2;
                default:
                    return numberOfBlocksInDoubleBuffered;
            }
        }

        private bool OkToCacheAudio()
        {
            return !cacheFailed && replayMode != LiveAcquireReplay;
        }

        private byte[] DoRemoteTranscodeAndWriteBack(byte[] encodedData)
        {
            var decodedData = audioTranscoderClient.TranscodeAudio(encodedData);
            try
            {
                // A failed write still returns the decoded audio; it only turns the cache off.
                cacheFileIo.AppendDataBlock(decodedData);
            }
            catch (CacheException exception)
            {
                Log.WarnFormat("Could not write to cache \"{0}\": {1}", cacheFileIo.LockableFile.FileIdentifier.File,
                    exception);
                HandleCacheError();
            }

            return decodedData;
        }

        private void HandleCacheError()
        {
            Log.WarnFormat("Error occured while using cache, file will be removed: \"{0}\"",
                cacheFileIo.LockableFile.FileIdentifier.File.FullName);
            try
            {
                // Deletion errors are only logged, since the cache is turned off below either way.
                cacheFileIo.DeleteFile();
            }
            catch (CacheException exception)
            {
                Log.WarnFormat("Failed to delete cache file \"{0}\" : {1}",
                    cacheFileIo.LockableFile.FileIdentifier.File.FullName, exception);
            }

            cacheFailed = true;
        }
    }
}

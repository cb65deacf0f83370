/*
 * Reads and appends fixed 320-byte blocks of decoded audio in one cache file, opening the file
 * exclusively for each block. A single cursor tracks the next read position. Full blocks read and
 * bytes appended both advance it, so after an append the next read starts past the appended data.
 * Storage errors become CacheFileIoException and a partial block raises CacheBlockSizeException;
 * the audio cache treats either as a reason to drop the file. A missing file reads as empty.
 */
using System;
using System.IO;
using System.Reflection;
using log4net;

namespace MotorolaAstroP25Replay
{
    public sealed class CacheFileIo : ICacheFileIo
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int BlockSize = 320;
        /// <summary>
        /// Byte offset from the start of the file; it only ever grows.
        /// </summary>
        private long nextReadPosition;

        public CacheFileIo(ILockableFile file)
        {
            LockableFile = file;
        }


        public ILockableFile LockableFile { get; }

        public byte[] GetNextData(int numberOfBlocks)
        {
            // Example: 3 blocks reserve 960 bytes, and block i lands at offset i * 320.
            var result = new byte[BlockSize * numberOfBlocks];
            for (var i = 0; i < numberOfBlocks; i++)
            {
                var block = GetNextDataBlock();
                if (block.Length != 0)
                    block.CopyTo(result, i * BlockSize);
                else
                {
                    // The blocks already read are the rest of the cached audio; they are returned,
                    // and only an exhausted cache gives an empty result.
                    Array.Resize(ref result, i * BlockSize);
                    return result;
                }
            }

            return result;
        }

        public void AppendDataBlock(byte[] decoded)
        {
            try
            {
                using (var outputStream = LockableFile.OpenStreamForAppending())
                {
                    outputStream.Write(decoded, 0, decoded.Length);
                    // The cursor stays at the end of the file when it was there before the append,
                    // so freshly written audio is not read back as cached data.
                    nextReadPosition += decoded.Length;
                }
            }
            catch (CacheException)
            {
                // CacheException subtypes from the file layer pass through unchanged; everything
                // else is wrapped below.
                throw;
            }
            catch (Exception exception)
            {
                throw new CacheFileIoException(exception);
            }
        }

        public void UpdateFileModificationTime()
        {
            try
            {
                LockableFile.UpdateFileModificationTime();
            }
            catch (FileNotFoundException exception)
            {
                // A missing file is logged at info level and any other error at warning level;
                // neither is rethrown, so touching the file cannot stop the cache from being
                // built.
                Log.InfoFormat("Unable to update file modification time of \"{0}\": {1}",
                    LockableFile.FileIdentifier.File.FullName, exception.Message);
            }
            catch (Exception exception)
            {
                Log.WarnFormat("Unable to update file modification time of \"{0}\": {1}",
                    LockableFile.FileIdentifier.File.FullName, exception);
            }
        }

        public void DeleteFile()
        {
            try
            {
                LockableFile.DeleteFile();
            }
            catch (Exception exception)
            {
                // Wrapped because the audio cache catches only CacheException around the delete.
                throw new CacheFileIoException(exception);
            }
        }

        private byte[] GetNextDataBlock()
        {
            try
            {
                using (var readStream = LockableFile.OpenStreamForReading())
                {
                    return ExtractNextDataBlockFromStream(readStream);
                }
            }
            catch (CacheException)
            {
                throw;
            }
            catch (FileNotFoundException)
            {
                Log.InfoFormat("No cache file: {0}", LockableFile.FileIdentifier.File.FullName);
                // No file means nothing is cached yet: the empty block makes the caller transcode
                // remotely, and the following append creates the file.
                return new byte[0];
            }
            catch (Exception exception)
            {
                throw new CacheFileIoException(exception);
            }
        }

        private byte[] ExtractNextDataBlockFromStream(Stream stream)
        {
            // The file is reopened for every block, so the position comes from the cursor and not
            // from the stream.
            stream.Seek(nextReadPosition, SeekOrigin.Begin);
            var result = new byte[BlockSize];
            var bytesRead = stream.Read(result, 0, BlockSize);
            if (bytesRead == 0) return new byte[0];
            // Example: 100 bytes left in the file give CacheBlockSizeException(100, 320), and the
            // cursor does not move.
            if (bytesRead != BlockSize) throw new CacheBlockSizeException(bytesRead, BlockSize);
            nextReadPosition += BlockSize;
            return result;
        }
    }
}

/*
 * Opens a cache file with exclusive sharing for reading or appending, waiting in 10 ms steps while
 * another handle holds it. Other I/O errors become CacheFileIoException. The exception is a
 * missing file: reading rethrows it so CacheFileIo can treat it as empty, and appending creates
 * the file instead. The containing directory is created before each open.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;

namespace MotorolaAstroP25Replay
{
    public class LockableFile : ILockableFile
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The HRESULT that Marshal.GetHRForException reports for a sharing violation; only this
        /// code leads to a retry.
        /// </summary>
        private const int ErrorSharingViolation = -2147024864;

        public LockableFile(FileIdentifier fileId)
        {
            FileIdentifier = fileId;
        }

        public FileIdentifier FileIdentifier { get; }

        public Stream OpenStreamForReading()
        {
            CreateDirectory();
            Stream stream;
            while (true)
            {
                try
                {
                    // FileShare.None keeps every other handle out while a block is read, which is
                    // why concurrent users end up in the retry below.
                    stream = FileIdentifier.File.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                }
                catch (FileNotFoundException)
                {
                    // FileNotFoundException derives from IOException, so this catch has to stay
                    // before the general one, or a missing file would be wrapped.
                    throw;
                }
                catch (IOException exception)
                {
                    if (Marshal.GetHRForException(exception) == ErrorSharingViolation)
                    {
                        // There is no retry limit: the loop waits for as long as another handle
                        // keeps the file open.
                        Thread.Sleep(10);
                        // Retry until we have full access to the file.
                        continue;
                    }
                    throw new CacheFileIoException(exception);
                }

                break;
            }

            return stream;
        }

        public Stream OpenStreamForAppending()
        {
            CreateDirectory();
            Stream stream;
            while (true)
            {
                try
                {
                    // FileMode.Append places the stream at the end, so each write extends the
                    // file.
                    stream = FileIdentifier.File.Open(FileMode.Append, FileAccess.Write, FileShare.None);
                }
                catch (FileNotFoundException)
                {
                    Log.InfoFormat(@"Creating cache file ""{0}""", FileIdentifier.File.FullName);
                    stream = FileIdentifier.File.Create();
                }
                catch (IOException exception)
                {
                    if (Marshal.GetHRForException(exception) == ErrorSharingViolation)
                    {
                        Thread.Sleep(10);
                        // Retry until we have full access to the file.
                        continue;
                    }
                    throw new CacheFileIoException(exception);
                }

                break;
            }

            return stream;
        }

        public void UpdateFileModificationTime()
        {
            if (FileIdentifier.File.Exists)
                System.IO.File.SetLastWriteTimeUtc(FileIdentifier.File.FullName, DateTime.UtcNow);
        }

        public void DeleteFile()
        {
            FileIdentifier.File.Delete();
        }

        private void CreateDirectory()
        {
            // Creating a directory that already exists does nothing, so this can run before every
            // open.
            if (FileIdentifier.File.DirectoryName != null)
                Directory.CreateDirectory(FileIdentifier.File.DirectoryName);
            else
                Log.WarnFormat("Directory not set for file: {0}", FileIdentifier.File);
        }
    }
}

/*
 * Keeps an in-memory list of the cache directory's files, read once at construction and ordered by
 * last write time, oldest first. Sizes and counts are computed from that list. RemoveFile deletes
 * a file on disk and drops it from the list, so the totals follow removals but not files written
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;

namespace MotorolaAstroP25Replay
{
    public sealed class CacheDirectory
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly List<FileInfo> cachedFilesystemInfo;

        public CacheDirectory(DirectoryInfo directory)
        {
            Directory = directory;
            cachedFilesystemInfo = new List<FileInfo>(ReadFilesOldestFirst());
        }


        /// <summary>
        /// A fixed subfolder of the current user's application-data folder; every FileIdentifier
        /// places its file here.
        /// </summary>
        public static DirectoryInfo SystemCacheDirectory =>
            new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BraritoMotorolaP25Cache"));

        public DirectoryInfo Directory { get; }

        public long TotalCachedBytes => cachedFilesystemInfo.Sum(o => o.Length);

        public int TotalCachedFiles => cachedFilesystemInfo.Count();

        public IEnumerable<FileInfo> GetFilesOldestFirst()
        {
            // Returns a copy, so a caller may call RemoveFile while enumerating the result.
            return new List<FileInfo>(cachedFilesystemInfo);
        }

        public void RemoveFile(FileInfo file)
        {
            Log.InfoFormat("Deleteing file \"{0}\"", file.FullName);
            file.Delete();
            // Matched by full path, so an entry is removed even when it is a different FileInfo
            // object for the same file.
            cachedFilesystemInfo.RemoveAll(x => x.FullName == file.FullName);
        }

        private IEnumerable<FileInfo> ReadFilesOldestFirst()
        {
            try
            {
                // GetFiles runs inside the try, so a missing directory, which raises
                // DirectoryNotFoundException, a kind of IOException, yields an empty list.
                return Directory.GetFiles().OrderBy(o => o.LastWriteTimeUtc);
            }
            catch (IOException exception)
            {
                Log.WarnFormat("Unable to read cache directory \"{0}\": {1}", Directory.FullName, exception.Message);
                return Enumerable.Empty<FileInfo>();
            }
        }
    }
}

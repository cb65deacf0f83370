/*
 * Deletes cache files oldest first until the directory's total size drops below the preferred
 * maximum, and never deletes the last remaining file.
 */
namespace MotorolaAstroP25Replay
{
    public sealed class CacheGarbageCollector : ICacheGarbageCollector
    {
        private readonly CacheDirectory cacheDirectory;
        private readonly long preferredMaximumCacheBytes;

        public CacheGarbageCollector(CacheDirectory cacheDirectory, long preferredMaximumCacheBytes)
        {
            this.cacheDirectory = cacheDirectory;
            this.preferredMaximumCacheBytes = preferredMaximumCacheBytes;
        }


        public void RemoveAsNeeded()
        {
            foreach (var file in cacheDirectory.GetFilesOldestFirst())
            {
                // Example: with a 1024 MiB limit and files of 300, 500 and 400 MiB, oldest first,
                // only the 300 MiB file goes, leaving 900 MiB.
                if (cacheDirectory.TotalCachedBytes < preferredMaximumCacheBytes ||
                    cacheDirectory.TotalCachedFiles == 1)
                    break;
                cacheDirectory.RemoveFile(file);
            }
        }
    }
}

/*
 * Derives the cache file path for one call from a recorder identifier and a call id.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MotorolaAstroP25Replay
{
    public class FileIdentifier
    {
        /// <summary>
        /// Part of every file name, so changing it leaves existing cache files unmatched; they are
        /// then removed only by the garbage collector.
        /// </summary>
        private const string CacheFileVersion = "01";


        private readonly int callId;

        private readonly string recorderIdentifier;

        public FileIdentifier(string identifier, int callId)
        {
            recorderIdentifier = identifier;
            this.callId = callId;
            // Example: identifier X and call 42 give "01-" followed by the 32 uppercase hex digits
            // of the MD5 of X, then "-42.dat", in the system cache directory.
            File = CreateFromInputs();
        }

        public FileInfo File { get; set; }

        private static string CalculateMD5Hash(string input)
        {
            var md5 = MD5.Create();
            var inputBytes = Encoding.ASCII.GetBytes(input);
            var hash = md5.ComputeHash(inputBytes);

            var sb = new StringBuilder();
            foreach (var h in hash)
                sb.Append(h.ToString("X2"));
            return sb.ToString();
        }

        private FileInfo CreateFromInputs()
        {
            return new FileInfo(Path.Combine(CacheDirectory.SystemCacheDirectory.FullName,
                CacheFileVersion + "-" + CalculateMD5Hash(recorderIdentifier) +
                "-" + callId + ".dat"));
        }
    }
}

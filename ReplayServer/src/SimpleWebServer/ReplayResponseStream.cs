/*
 * Carries a response body held in a memory stream.
 */
using System.IO;

namespace SimpleWebServer
{
    public struct ReplayResponseStream
    {
        public MemoryStream stream;
    }
}

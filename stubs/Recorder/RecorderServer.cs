/*
 * Each accepted connection gets its own background thread. The thread reads one request line and
 * its headers, passes transcoder paths to Transcoder.Serve, and otherwise answers from files in
 * the calls folder. A file named after the item holds a version word and then the stream, which is
 * sent as data chunks of at most 32768 bytes between two status chunks. An "<item>.status" file,
 * or a missing item file, gives a single status chunk instead. An "<item>.key" file backs
 * getsrtpkey.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace Recorder
{
    /// <summary>
    /// Answers the recorder's protocol: a request "POST /&lt;post point&gt;?id=...&amp;action=...
    /// HTTP/1.0" with headers and the query as body; the answer is response headers, a blank line,
    /// then chunks (u32 chunk id, i32 length, data), and the connection closes. Listens on
    /// 127.0.0.1 only; with a certificate, over TLS.
    /// </summary>
    internal class RecorderServer
    {
        // Chunk ids and statuses, as the Replay Server reads them
        private const uint ChunkError = 0x00;
        private const uint ChunkCallStatus = 0x01;
        private const uint ChunkCallData = 0x02;
        private const uint ChunkLiveAcquireData = 0x0A;
        private const uint ChunkLiveAcquireStatus = 0x0B;
        private const uint ChunkWorkspaceStatus = 0x16;
        private const uint ChunkHiddenDbFieldIds = 0x20;
        private const uint ChunkSrtpEncryptionKey = 0x21;
        private const uint SrtpKeyErrorDbAccess = 1;
        private const uint ChunkAudioDurationModifier = 37;
        private const ushort InProgress = 0;
        private const ushort Complete = 1;
        private const ushort CallNotAvailable = 2;  // for a live item: item not available
        private const int MaxChunk = 0x8000;

        private readonly string m_calls;
        private readonly int m_port;
        private readonly X509Certificate2 m_certificate;

        public RecorderServer(string calls, int port, X509Certificate2 certificate)
        {
            m_calls = calls;
            m_port = port;
            m_certificate = certificate;
        }

        public void Run()
        {
            var listener = new TcpListener(IPAddress.Loopback, m_port);
            listener.Start();
            Log("listening on 127.0.0.1:{0}{1}, calls in {2}", m_port, m_certificate != null ? " (TLS)" : "", m_calls);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Log(string format, params object[] args)
        {
            Console.WriteLine("recorder: " + format, args);
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (Stream stream = Open(client))
                {
                    string[] requestLine = ReadLine(stream).Split(' ');
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                    {
                        int colon = line.IndexOf(':');
                        headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }

                    string path = requestLine[1];
                    if (path.StartsWith("/audiotranscoderservice"))
                    {
                        Transcoder.Serve(stream, headers, m_calls);
                        return;
                    }

                    int length = headers.TryGetValue("Content-Length", out string value) ? int.Parse(value) : 0;
                    ReadExactly(stream, length);
                    NameValueCollection query = HttpUtility.ParseQueryString(path.Contains("?") ? path.Substring(path.IndexOf('?')) : "");
                    Log("{0} {1}", query["id"], query["action"]);
                    Answer(stream, query);
                }
            }
            catch (Exception e)
            {
                // A request it can't read ends its connection, not the stand-in
                Log("connection ended: {0}", e.Message);
            }
        }

        private Stream Open(TcpClient client)
        {
            Stream stream = client.GetStream();
            if (m_certificate != null)
            {
                var tls = new SslStream(stream);
                tls.AuthenticateAsServer(m_certificate, false, SslProtocols.Tls12, false);
                stream = tls;
            }

            return stream;
        }

        private void Answer(Stream stream, NameValueCollection query)
        {
            string action = query["action"];
            if (action == "markcallreplayed")
            {
                return;
            }

            byte[] headers = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: application/octet-stream\r\n\r\n");
            stream.Write(headers, 0, headers.Length);
            string item = query["itemid"] ?? "";
            switch (action)
            {
                case "getaudiodurationmodifier":
                    WriteChunk(stream, ChunkAudioDurationModifier, BitConverter.GetBytes(int.Parse(Environment.GetEnvironmentVariable("RECORDER_DURATION_MODIFIER") ?? "0")));
                    break;
                case "gethiddendbfieldids":
                    WriteChunk(stream, ChunkHiddenDbFieldIds, BitConverter.GetBytes(0u));
                    break;
                case "status":
                    // No workspace operation is in progress
                    WriteChunk(stream, ChunkWorkspaceStatus, BitConverter.GetBytes(0u));
                    break;
                case "getcalldatareplay":
                    ServeCall(stream, item, ChunkCallStatus, ChunkCallData);
                    break;
                case "getsrtpkey":
                    // A status, then the key or the error text
                    string keyFile = CallFile(item) + ".key";
                    byte[] key = File.Exists(keyFile)
                        ? BitConverter.GetBytes(0u).Concat(Encoding.UTF8.GetBytes(File.ReadAllText(keyFile).Trim())).ToArray()
                        : BitConverter.GetBytes(SrtpKeyErrorDbAccess).Concat(Encoding.UTF8.GetBytes("no key is stored for item " + item)).ToArray();
                    WriteChunk(stream, ChunkSrtpEncryptionKey, key);
                    break;
                case "getliveacquiremultiitem":
                    ServeCall(stream, item, ChunkLiveAcquireStatus, ChunkLiveAcquireData);
                    break;
                default:
                    WriteChunk(stream, ChunkError, new byte[0]);
                    break;
            }
        }

        /// <summary>
        /// In progress with the stream version, the replay stream in chunks, complete (for a live
        /// item the live acquire status and data chunks, whose statuses have the same numbers). An
        /// item with a "&lt;id&gt;.status" file answers that status instead.
        /// </summary>
        private void ServeCall(Stream stream, string item, uint statusChunk, uint dataChunk)
        {
            string file = CallFile(item);
            string statusFile = file + ".status";
            if (File.Exists(statusFile) || !File.Exists(file))
            {
                ushort status = File.Exists(statusFile) ? ushort.Parse(File.ReadAllText(statusFile).Trim()) : CallNotAvailable;
                WriteChunk(stream, statusChunk, Status(status, 0));
                return;
            }

            byte[] call = File.ReadAllBytes(file);
            ushort version = BitConverter.ToUInt16(call, 0);
            WriteChunk(stream, statusChunk, Status(InProgress, version));
            for (int offset = 2; offset < call.Length; offset += MaxChunk)
            {
                WriteChunk(stream, dataChunk, call.Skip(offset).Take(MaxChunk).ToArray());
            }

            WriteChunk(stream, statusChunk, Status(Complete, version));
        }

        private string CallFile(string item)
        {
            return Path.Combine(m_calls, Path.GetFileName(item));
        }

        private static byte[] Status(ushort status, ushort version)
        {
            return BitConverter.GetBytes(status).Concat(BitConverter.GetBytes(version)).ToArray();
        }

        private static void WriteChunk(Stream stream, uint id, byte[] data)
        {
            var chunk = new MemoryStream();
            var writer = new BinaryWriter(chunk);
            writer.Write(id);
            writer.Write(data.Length);
            writer.Write(data);
            chunk.WriteTo(stream);
        }

        public static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int c = stream.ReadByte(); c != '\n'; c = stream.ReadByte())
            {
                if (c < 0)
                {
                    throw new IOException("the connection closed within a line");
                }

                if (c != '\r')
                {
                    line.Append((char)c);
                }
            }

            return line.ToString();
        }

        public static byte[] ReadExactly(Stream stream, int length)
        {
            var data = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(data, read, length - read);
                if (n <= 0)
                {
                    throw new IOException("the connection closed within the body");
                }

                read += n;
            }

            return data;
        }
    }
}

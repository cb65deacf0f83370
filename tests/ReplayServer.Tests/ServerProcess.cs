/*
 * Runs start.sh under setsid, so the script and everything it spawns form one process group whose
 * id is m_process.Id; Stop and Dispose signal that whole group by negative id. The child's output
 * is echoed line by line, and the constructor returns only once the HTTP port accepts TCP
 * connections. Static helpers probe a port and GET a URL, returning the status and body even for
 * error responses. Root is found by walking up from the test binaries to the folder holding
 * start.sh.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ReplayServer.Tests
{
    /// <summary>
    /// The service and its stand-ins, started as the README's start command does
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        public const int HttpPort = 8880;
        public const int HttpsPort = 8443;

        /// <summary>
        /// Computed once, when the type is first used.
        /// </summary>
        public static readonly string Root = FindRoot();

        private readonly Process m_process;

        public ServerProcess(IDictionary<string, string> environment = null)
        {
            var start = new ProcessStartInfo("setsid", Path.Combine(Root, "start.sh"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // With a null dictionary the child simply inherits the test process's environment;
            // given entries overwrite inherited ones.
            foreach (var setting in environment ?? new Dictionary<string, string>())
            {
                start.EnvironmentVariables[setting.Key] = setting.Value;
            }

            m_process = Process.Start(start);
            // Handlers are attached before the asynchronous reads begin, and reading both pipes
            // keeps a full pipe from blocking the child.
            m_process.OutputDataReceived += (o, e) => Console.WriteLine(e.Data);
            m_process.ErrorDataReceived += (o, e) => Console.WriteLine(e.Data);
            m_process.BeginOutputReadLine();
            m_process.BeginErrorReadLine();

            // Only the HTTP port is awaited; the HTTPS port may come up later.
            WaitUntilListening(m_process, HttpPort);
        }

        /// <summary>
        /// Waits up to 30 s for a process to listen on a port
        /// </summary>
        public static void WaitUntilListening(Process process, int port)
        {
            // Polls every 100 ms and gives up after 300 failed probes, about 30 s, or as soon as
            // the process exits.
            for (int i = 0; !IsListening(port); i++)
            {
                if (i == 300 || process.HasExited)
                {
                    throw new InvalidOperationException("Nothing started listening on port " + port);
                }

                Thread.Sleep(100);
            }
        }

        public bool HasExited => m_process.HasExited;

        public static bool IsListening(int port)
        {
            try
            {
                // A completed TCP connect counts as listening; the connection is closed
                // immediately.
                using (new TcpClient("localhost", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// GETs a URL and gives the status code and the body
        /// </summary>
        public static (int status, byte[] body) Get(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Allows up to 120000 ms, two minutes, for the response.
            request.Timeout = 120000;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }

            using (response)
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                return ((int)response.StatusCode, body.ToArray());
            }
        }

        /// <summary>
        /// Stops the service and the stand-ins (SIGTERM to the process group) and waits for the end
        /// </summary>
        public bool Stop()
        {
            // A negative pid makes kill target the process group, and "--" keeps "-pid" from being
            // read as an option. Stop then waits up to 30 s and reports whether the process ended.
            Process.Start("kill", "-TERM -- -" + m_process.Id).WaitForExit();
            return m_process.WaitForExit(30000);
        }

        public void Dispose()
        {
            // If SIGTERM did not end the process within the wait, the group gets SIGKILL.
            if (!m_process.HasExited && !Stop())
            {
                Process.Start("kill", "-KILL -- -" + m_process.Id).WaitForExit();
            }
        }

        private static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "start.sh")))
            {
                // BaseDirectory ends with '/', so it is trimmed first, e.g.
                // "/r/tests/X/bin/Debug/" becomes "/r/tests/X/bin/Debug", whose parent is
                // "/r/tests/X/bin".
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            }

            return folder;
        }
    }
}

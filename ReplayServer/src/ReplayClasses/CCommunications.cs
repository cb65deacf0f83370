using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using log4net;

namespace ReplayClasses
{
    public class CCommunications
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The encoding to use
        /// </summary>
        private static readonly System.Text.Encoding Encoding = System.Text.Encoding.ASCII;

        /// <summary>
        /// The size of the chunk header
        /// </summary>
        private const int ChunkSize = 8;

        /// <summary>
        /// The line terminator
        /// </summary>
        private static readonly byte[] LineTerminator = new byte[] { 13/*CR*/, 10/*LF*/};

        /// <summary>
        /// The default port
        /// </summary>
        private static int defaultPort = 80;

        /// <summary>
        /// The SSL port
        /// </summary>
        private static int defaultSslPort = 443;

        /// <summary>
        /// The Ssl Protocol to set
        /// </summary>
        public static SslProtocols usedSslProtocol = SslProtocols.None;


        /// <summary>
        /// using ssl
        /// </summary>
        private static bool usingSSL = false;

        /// <summary>
        /// The user agent
        /// </summary>
        private string userAgent;

        /// <summary>
        /// The Is Closing flag. 
        /// Replaying can happen at the same time as sending sync ranges to the server.
        /// By locking the Requst function, and only accessing the shutdown flag inside that lock, neither can accidently interrupt the other.
        /// This prevents a call being from being tagged as broken when it is successfully repplayed and sent to the server.
        /// So, this flag is static so that it's shared between all instances of the communications class and gets set to true when the application is closing
        /// </summary>
        private static bool isClosing = false;        

        /// <summary>
        /// The stream
        /// </summary>
        private Stream stream;

        /// <summary>
        /// The host:port hash
        /// </summary>
        private string hostPort;

        /// <summary>
        /// The Request lock
        /// </summary>
        private readonly object requestLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="CCommunications" /> class.
        /// </summary>
        /// <param name="userAgent">The user agent.</param>
        public CCommunications(string userAgent)
        {
            this.userAgent = userAgent;
        }

        /// <summary>
        /// Gets or sets the SSL port.
        /// </summary>
        /// <value>The SSL port.</value>
        public int SSLPort
        {
            get { return defaultSslPort; }
            set { defaultSslPort = value; }
        }

        /// <summary>
        /// Gets or sets the default port.
        /// </summary>
        /// <value>The default port.</value>
        public int DefaultPort
        {
            get { return defaultPort; }
            set { defaultPort = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating if using ssl or not
        /// </summary>
        public bool UsingSSL
        {
            get { return usingSSL; }
            set { usingSSL = value; }
        }

        /// <summary>
        /// Gets or sets the Ssl protocol being used
        /// </summary>
        public SslProtocols UsedSslProtocol
        {
            get { return usedSslProtocol; }
            set { usedSslProtocol = value; }
        }

        /// <summary>
        /// Determines whether the SSL stream has been authenticated.
        /// </summary>
        /// <returns>
        /// True, if the SSL stream has been authenticated; otherwise false.
        /// </returns>
        public bool IsAuthenticated()
        {
            return !(stream is SslStream) || ((SslStream) stream).IsAuthenticated;
        }

        /// <summary>
        /// Requests the the specified host.
        /// </summary>
        /// <param name="chunkData">The chunk data.</param>
        /// <param name="host">The host.</param>
        /// <param name="postPoint">The post point.</param>
        /// <param name="url">The URL.</param>
        /// <returns>The id of the first chunk of the answer.</returns>
        public uint Request(out byte[] chunkData, string host, string postPoint, string url)
        {
            uint chunkId = 0;

            chunkData = new byte[0];

            lock (requestLock)
            {
                CloseSocket();

                // CONNECT 
                ConnectSocket(host);
                if (stream != null)
                {
                    SendRequest(new[]
                        {
                            "POST /" + postPoint + url + " HTTP/1.0",
                            "Host: " + hostPort,
                            "Connection: Keep-Alive",
                            "User-Agent: " + userAgent,
                            "Content-Type: application/x-ww-form-urlencoded",
                            "Content-Length: " + url.Length.ToString()
                        },
                        url,
                        true);

                    // Read a setting
                    chunkId = ReadChunk(out chunkData);
                }
            }
            return chunkId;
        }

        public bool Send(string host, string postPoint, string url)
        {
            lock (requestLock)
            {
                CloseSocket();

                // Connect
                ConnectSocket(host);
                if (stream != null)
                {
                    SendRequest(new[]
                        {
                            "POST /" + postPoint + url + " HTTP/1.0",
                            "Host: " + hostPort,
                            "Connection: Keep-Alive",
                            "User-Agent: " + userAgent,
                            "Content-Type: application/x-ww-form-urlencoded",
                            "Content-Length: " + url.Length.ToString()
                        },
                        url,
                        false);

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Reads the chunk.
        /// </summary>
        /// <param name="chunkData">The chunk data.</param>
        /// <returns>
        /// The chunk id
        /// </returns>
        public uint ReadChunk(out byte[] chunkData)
        {
            uint chunkId = 0;

            lock (requestLock)
            {
                byte[] chunk = new byte[ChunkSize];

                int received = 0;
                bool errorRead = false;

                chunkData = null;

                while (received < ChunkSize && !isClosing)
                {
                    try
                    {
                        int dataSize = stream.Read(chunk, received, ChunkSize - received);
                        if (dataSize > 0)
                            received += dataSize;
                        else
                        {
                            chunkId = 100;
                            Thread.Sleep(1);
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        chunkId = 0;
                        errorRead = true;
                        TidySocket();
                        break;
                    }
                }

                if (received == ChunkSize && !errorRead && !isClosing)
                {
                    // Allocate a new data chunk
                    chunkId = BitConverter.ToUInt32(chunk, 0);
                    int chunkSize = BitConverter.ToInt32(chunk, 4);

                    if (chunkId < 100 && chunkSize <= 0x8000)
                    {
                        received = 0;

                        chunkData = new byte[chunkSize];

                        while (received < chunkSize && !isClosing)
                        {
                            try
                            {
                                int bytesRead = stream.Read(chunkData, received, chunkSize - received);
                                if (bytesRead > 0)
                                    received += bytesRead;
                                else
                                {
                                    chunkData = null;
                                    chunkId = 0;
                                    TidySocket();
                                    break;
                                }

                            }
                            catch (Exception)
                            {
                                chunkId = 0;
                                errorRead = true;
                                TidySocket();
                                break;
                            }
                        }
                    }
                    else
                        chunkId = 0;
                }
            }

            return chunkId;
        }

        /// <summary>
        /// Tidies the socket.
        /// </summary>
        public void TidySocket()
        {
            CloseSocket();
        }

        /// <summary>
        /// Sets the is closing flag
        /// </summary>
        /// <param name="value"></param>
        public void IsApplicationClosing(bool value)
        {
            isClosing = value;
        }

        /// <summary>
        /// Sets the port.
        /// </summary>
        /// <param name="port">The port.</param>
        public void SetPort(int port)
        {
            DefaultPort = port;
        }

        /// <summary>
        /// Connects the socket.
        /// </summary>
        /// <param name="host">The host.</param>
        private void ConnectSocket(string host)
        {
            // Now we get the host port it may have been passed
            int port = defaultPort;
            string[] hostSplit = host.Split(new[] { ':' });
            if (hostSplit.Length > 1)
            {
                try
                {
                    port = Convert.ToInt32(hostSplit[1]);
                }
                catch
                {
                    port = defaultPort;
                }
            }
            hostPort = $"{hostSplit[0]}:{port}";

            // Create the socket and conenct it
            Socket sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            UsedSslProtocol = SslProtocols.None;

            try
            {
                sck.ReceiveBufferSize = 0x8000 /* 32K*/;

                sck.Connect(hostSplit[0], port);

                stream = new NetworkStream(sck, true);

                // Do SSL if we have to
                if (UsingSSL)
                {
                    var sslStream = new SslStream(stream);
                    sslStream.AuthenticateAsClient(hostSplit[0], GetClientCertificates(), GetSslProtocols(), false);
                    UsedSslProtocol = sslStream.SslProtocol;
                    stream = sslStream;
                }
            }
            catch (Exception)
            {
                // Things have gone wrong. Just make all null and return
                CloseSocket();
            }
        }

        /// <summary>
        /// Gets the supported SSL protocols.
        /// </summary>
        /// <returns></returns>
        private SslProtocols GetSslProtocols()
        {
            return SslProtocols.Tls11 |
                   SslProtocols.Tls12;
        }

        /// <summary>
        /// Gets client certificates in a collection.
        /// </summary>
        /// <returns>A X509 certificate collection.</returns>
        private static X509CertificateCollection GetClientCertificates()
        {
            X509CertificateCollection clientCertificates = new X509CertificateCollection();

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);

                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (certificate.HasPrivateKey)
                    {
                        clientCertificates.Add(certificate);
                    }
                }
            }
            finally
            {
                store.Close();
            }

            return clientCertificates;
        } 

        /// <summary>
        /// Sends the request.
        /// </summary>
        /// <param name="headers">The headers.</param>
        /// <param name="postURL">The post URL.</param>
        /// <param name="stripHeader">If a header is recieved from the server.</param>
        private void SendRequest(IEnumerable<string> headers, string postURL, bool stripHeader)
        {
            // Add our headers
            foreach (string message in headers)
            {
                byte[] data = Encoding.GetBytes(message);
                stream.Write(data, 0, data.Length);
                stream.Write(LineTerminator, 0, 2);
            }
            stream.Write(LineTerminator, 0, 2);
            stream.Write(Encoding.GetBytes(postURL), 0, postURL.Length);

            // Strip any header
            if (stripHeader && !isClosing && stream.CanRead)
                while (!string.IsNullOrEmpty(ReadHeader())) ;
        }

        /// <summary>
        /// Reads the header.
        /// </summary>
        /// <returns></returns>
        private string ReadHeader()
        {
            List<byte> rb = new List<byte>();

            while (!isClosing && stream.CanRead)
            {
                try
                {
                    int ch = stream.ReadByte();

                    if (ch == -1)
                        break;
                    if (ch == '\n')
                        break;

                    if (ch != '\r')
                        rb.Add((byte)ch);
                }
                catch (Exception ex)
                {
                    Logger.Error($"Exception thrown during ReadHeader - {ex.Message}");
                    break;
                }
            }

            if (0 == rb.Count)
                return null;

            return Encoding.GetString(rb.ToArray());
        }


        /// <summary>
        /// Closes the socket.
        /// </summary>
        private void CloseSocket()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }
    }
}

/*
 * Wraps an HttpListener that starts listening in the constructor, so a bad or conflicting prefix
 * throws there rather than in Run. Run loops on a pool thread taking contexts and hands each one
 * to its own pool work item, so a slow responder does not hold up accepting. Stop stops and closes
 * the listener. This ends the loop: the blocked GetContext throws, and because IsListening is then
 * false the error is not logged.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;

namespace SimpleWebServer
{
    /// <summary>
    /// Serves the given prefixes. Each request is answered on a worker thread with what the
    /// responder returns: a ReplayResponseStream is sent as the body, a ReplayResponseJSON as its
    /// JSON with its status code, anything else as 404. A responder that throws answers 500.
    /// </summary>
    public class WebServer
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly HttpListener m_listener = new HttpListener();
        /// <summary>
        /// Called from pool threads, several of which may run at once, so it has to cope with
        /// concurrent calls.
        /// </summary>
        private readonly Func<HttpListenerRequest, object> m_responder;

        public WebServer(Func<HttpListenerRequest, object> responder, params string[] prefixes)
        {
            foreach (string prefix in prefixes)
            {
                m_listener.Prefixes.Add(prefix);
            }

            m_responder = responder;
            m_listener.Start();
        }

        /// <summary>
        /// Starts answering requests and returns at once
        /// </summary>
        public void Run()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                while (m_listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = m_listener.GetContext();
                        ThreadPool.QueueUserWorkItem(c => Respond((HttpListenerContext)c), context);
                    }
                    catch (Exception e)
                    {
                        if (m_listener.IsListening)
                        {
                            log.Error("Failed to accept a request: " + e.Message);
                        }
                    }
                }
            });
        }

        public void Stop()
        {
            m_listener.Stop();
            m_listener.Close();
        }

        private void Respond(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                object answer = m_responder(context.Request);
                if (answer is ReplayResponseStream)
                {
                    MemoryStream stream = ((ReplayResponseStream)answer).stream;
                    response.ContentType = "audio/wav";
                    // The length is set before any write so the response is not sent chunked.
                    // MemoryStream.WriteTo copies the whole buffer whatever the stream's Position
                    // is.
                    response.ContentLength64 = stream.Length;
                    stream.WriteTo(response.OutputStream);
                }
                else if (answer is ReplayResponseJSON)
                {
                    ReplayResponseJSON json = (ReplayResponseJSON)answer;
                    // The body is encoded before the length is set because ContentLength64 must be
                    // the byte count, which differs from the string length when the JSON holds
                    // non-ASCII characters.
                    byte[] body = Encoding.UTF8.GetBytes(json.jsonString);
                    response.StatusCode = json.responseCode;
                    response.ContentType = "application/json";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception e)
            {
                log.Error("Failed to answer " + context.Request.Url + ": " + e);
                // Nothing may escape this handler, since an unhandled exception on a pool thread
                // ends the process.
                try
                {
                    response.StatusCode = 500;
                }
                catch (Exception)
                {
                    // The answer had already begun
                }
            }
            finally
            {
                try
                {
                    // This runs on every path, including after a 500, so the client gets its
                    // answer and the connection is released.
                    response.Close();
                }
                catch (Exception)
                {
                    // The client has gone
                }
            }
        }
    }
}

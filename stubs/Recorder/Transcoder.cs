// Stand-in for the P25 transcoder, a device service with hardware vocoders: a plain SOAP 1.1
// endpoint for WCFShared.IAudioTranscoderService as the Replay Server's BasicHttpBinding client
// calls it. Its "vocoder" is the stand-in's own: each 11 bytes of a frame hold the frequency and
// amplitude of 20 ms of tone (as CallWriter.P25FromWave makes them), decoded to 160 samples of
// big-endian 16-bit 8 kHz PCM (320 bytes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Recorder
{
    internal static class Transcoder
    {
        public const int BlockBytes = 11;
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Contract = "http://tempuri.org/";
        private static readonly XNamespace Instance = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly HashSet<string> Sessions = new HashSet<string>();
        private static int s_sessionCount;
        private static int s_decodeCount;

        /// <summary>
        /// Answers one SOAP request whose request line and headers have been read. The number of
        /// DecodeAudioBytes calls served is kept in the file "transcoded" of the calls folder.
        /// </summary>
        public static void Serve(Stream stream, Dictionary<string, string> headers, string calls)
        {
            if (headers.TryGetValue("Expect", out string expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }

            byte[] body = RecorderServer.ReadExactly(stream, int.Parse(headers["Content-Length"]));
            // The operation is chosen by the name of the first element in the SOAP Body, and the
            // SOAPAction header is ignored, whereas a WCF service by default dispatches a SOAP 1.1
            // request on its SOAPAction header.
            XElement operation = XDocument.Parse(Encoding.UTF8.GetString(body)).Root.Element(Soap + "Body").Elements().First();
            string name = operation.Name.LocalName;
            string sessionId = Argument(operation, "sessionId");
            object result;
            lock (Sessions)
            {
                switch (name)
                {
                    case "OpenDecodingSession":
                        result = Argument(operation, "codecType") + "-" + ++s_sessionCount;
                        Sessions.Add((string)result);
                        break;
                    case "IsSessionValid":
                        result = sessionId != null && Sessions.Contains(sessionId);
                        break;
                    case "DecodeAudioBytes" when sessionId != null && Sessions.Contains(sessionId):
                        result = Convert.ToBase64String(Decode(Convert.FromBase64String(Argument(operation, "encodedBytes"))));
                        File.WriteAllText(Path.Combine(calls, "transcoded"), Interlocked.Increment(ref s_decodeCount).ToString());
                        break;
                    case "CloseDecodingSession":
                        Sessions.Remove(sessionId ?? "");
                        result = null;
                        break;
                    default:
                        Answer(stream, "500 Internal Server Error", new XElement(Soap + "Fault",
                            new XElement("faultcode", "s:Client"), new XElement("faultstring", "no session " + sessionId + " for " + name)));
                        return;
                }
            }

            Console.WriteLine("transcoder: {0}", name);
            var response = new XElement(Contract + name + "Response");
            if (result != null)
            {
                response.Add(new XElement(Contract + name + "Result", result is bool b ? (b ? "true" : "false") : result));
            }

            Answer(stream, "200 OK", response);
        }

        /// <summary>
        /// 160 samples of tone for each 11 bytes (u16 frequency, u16 amplitude, big-endian), at
        /// least 2 blocks a frame
        /// </summary>
        private static byte[] Decode(byte[] encoded)
        {
            int blocks = Math.Max(2, encoded.Length / BlockBytes);
            var pcm = new byte[blocks * CallWriter.PacketSamples * 2];
            for (int block = 0; block < blocks; block++)
            {
                int offset = Math.Min(block * BlockBytes, Math.Max(0, encoded.Length - 4));
                int frequency = encoded.Length >= 4 ? encoded[offset] << 8 | encoded[offset + 1] : 0;
                int amplitude = encoded.Length >= 4 ? encoded[offset + 2] << 8 | encoded[offset + 3] : 0;
                for (int i = 0; i < CallWriter.PacketSamples; i++)
                {
                    short sample = (short)(amplitude * Math.Sin(2 * Math.PI * frequency * i / CallWriter.SampleRate));
                    int at = (block * CallWriter.PacketSamples + i) * 2;
                    pcm[at] = (byte)(sample >> 8);
                    pcm[at + 1] = (byte)sample;
                }
            }

            return pcm;
        }

        private static string Argument(XElement operation, string name)
        {
            XElement argument = operation.Element(Contract + name);
            return argument == null || (string)argument.Attribute(Instance + "nil") == "true" ? null : argument.Value;
        }

        private static void Answer(Stream stream, string status, XElement content)
        {
            byte[] body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XElement(Soap + "Body", content)).ToString(SaveOptions.DisableFormatting));
            // Each answer closes the connection, whereas a WCF service over HTTP/1.1 by default
            // keeps it open for the client's next request.
            Write(stream, Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
            Write(stream, body);
        }

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }
    }
}

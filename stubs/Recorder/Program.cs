// Stand-in for the recorder, which can't be had here. It speaks the recorder's protocol as the
// Replay Server's CCommunications uses it, serves the calls stored as files in a folder (in the
// format of a workspace call file), and stores calls made from WAV files. On a TLS port it also
// hosts the stand-in for the P25 transcoder device (Transcoder.cs).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Recorder
{
    internal static class Program
    {
        private const string Usage =
            "Recorder.exe serve <calls folder> <port> [<certificate.pfx>]\n" +
            "Recorder.exe record <calls folder> <item id> <call.wav>\n" +
            "Recorder.exe record-live <calls folder> <item id> <call.wav>...\n" +
            "Recorder.exe record-srtp <calls folder> <item id> <call.wav>\n" +
            "Recorder.exe record-p25 <calls folder> <item id> <call.wav>\n" +
            "Recorder.exe record-sms <calls folder> <item id> <text>";

        private static int Main(string[] args)
        {
            try
            {
                switch (args.Length > 0 ? args[0] : "")
                {
                    case "serve" when args.Length == 3 || args.Length == 4:
                        X509Certificate2 certificate = args.Length == 4 ? new X509Certificate2(args[3], "") : null;
                        new RecorderServer(args[1], int.Parse(args[2]), certificate).Run();
                        return 0;
                    case "record" when args.Length == 4:
                        File.WriteAllBytes(Path.Combine(args[1], args[2]), CallWriter.FromWave(args[3]));
                        return 0;
                    case "record-live" when args.Length >= 4:
                        File.WriteAllBytes(Path.Combine(args[1], args[2]), CallWriter.LiveFromWaves(args.Skip(3).ToArray()));
                        return 0;
                    case "record-srtp" when args.Length == 4:
                        File.WriteAllBytes(Path.Combine(args[1], args[2]), CallWriter.SrtpFromWave(args[3], out string key));
                        File.WriteAllText(Path.Combine(args[1], args[2] + ".key"), key);
                        return 0;
                    case "record-p25" when args.Length == 4:
                        File.WriteAllBytes(Path.Combine(args[1], args[2]), CallWriter.P25FromWave(args[3]));
                        return 0;
                    case "record-sms" when args.Length == 4:
                        File.WriteAllBytes(Path.Combine(args[1], args[2]), CallWriter.SmsItem(args[3]));
                        return 0;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NAudio.Wave;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// Every test class marked [Collection("Server")] shares this collection, so xUnit runs those
    /// classes one after another rather than in parallel, which keeps servers on the same fixed
    /// ports from overlapping.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection
    {
    }

    /// <summary>
    /// A running service with the recorder stand-in serving the calls in a folder of its own
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// The tests pass this port to the service as the address= argument of a replay query.
        /// </summary>
        public const int RecorderPort = 8090;
        public const int RecorderTlsPort = 8091;

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each fixture gets a fresh folder
        /// that no other run shares.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "replay-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Calls;
        public readonly string LocalApplicationData;
        private readonly ServerProcess m_server;

        public ServerFixture()
        {
            Calls = Path.Combine(Folder, "calls");
            LocalApplicationData = Path.Combine(Folder, "data");
            // Creating Calls also creates Folder as its parent; the data folder is left for
            // whatever first writes under it.
            Directory.CreateDirectory(Calls);
            // The ServerProcess constructor blocks until the HTTP port accepts connections, so the
            // service is ready before any test gets this fixture.
            m_server = new ServerProcess(new Dictionary<string, string>
            {
                { "RECORDER_CALLS", Calls },
                { "XDG_DATA_HOME", LocalApplicationData },
            });
        }

        /// <summary>
        /// How to run the recorder stand-in: Recorder.exe ...
        /// </summary>
        public static ProcessStartInfo RecorderStart(params string[] arguments)
        {
            string recorder = Path.Combine(ServerProcess.Root, "stubs/Recorder/bin/Release/net48/Recorder.exe");
            // Each argument, the exe path included, is wrapped in double quotes and joined by
            // spaces, so a path with spaces stays one argument, e.g. mono "…/Recorder.exe"
            // "record" "/tmp/x/calls" "2001".
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { recorder }.Concat(arguments).Select(a => "\"" + a + "\"")))
            {
                // Must be false for the environment variable set below to apply to the started
                // process.
                UseShellExecute = false,
            };
            // Replaces any inherited value, so the native libraries are looked up in
            // stubs/native/build.
            start.EnvironmentVariables["LD_LIBRARY_PATH"] = Path.Combine(ServerProcess.Root, "stubs/native/build");
            return start;
        }

        /// <summary>
        /// Stores a call in the recorder stand-in's folder: Recorder.exe record ...
        /// </summary>
        public void Record(params string[] arguments)
        {
            using (Process process = Process.Start(RecorderStart(arguments)))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>
        /// Writes an 8 kHz 16-bit WAV with one channel per party
        /// </summary>
        public string WriteWave(string name, params short[][] parties)
        {
            string path = Path.Combine(Folder, name);
            // One channel per party, in argument order, so the first party becomes channel 0.
            using (var writer = new WaveFileWriter(path, new WaveFormat(8000, 16, parties.Length)))
            {
                // The frame count comes from the first party, so all parties are expected to have
                // the same length; a shorter one throws on indexing.
                for (int i = 0; i < parties[0].Length; i++)
                {
                    // Writes one sample per party for each frame, giving the interleaved layout
                    // that WAV uses.
                    foreach (short[] party in parties)
                    {
                        writer.Write(BitConverter.GetBytes(party[i]), 0, 2);
                    }
                }
            }

            return path;
        }

        public static short[] Tone(double frequency, double seconds, double amplitude = 8000)
        {
            // Takes seconds × 8000 samples, truncated, e.g. 1.5 s gives 12000 samples. Sample i is
            // amplitude·sin(2π·f·i/8000), so the default peaks near ±8000, and the amplitude must
            // stay within short's range.
            return Enumerable.Range(0, (int)(seconds * 8000)).Select(i => (short)(amplitude * Math.Sin(2 * Math.PI * frequency * i / 8000))).ToArray();
        }

        /// <summary>
        /// GET /replay/ with the arguments joined by '+'
        /// </summary>
        public static (int status, byte[] body) Replay(params string[] arguments)
        {
            return ServerProcess.Get($"http://localhost:{ServerProcess.HttpPort}/replay/?" + string.Join("+", arguments));
        }

        /// <summary>
        /// The channels of a WAV
        /// </summary>
        public static short[][] Channels(byte[] wave)
        {
            using (var reader = new WaveFileReader(new MemoryStream(wave)))
            {
                // Any reply that is not 8 kHz, 16-bit, two-channel fails here before the samples
                // are read.
                Assert.Equal(new[] { 8000, 16, 2 }, new[] { reader.WaveFormat.SampleRate, reader.WaveFormat.BitsPerSample, reader.WaveFormat.Channels });
                var data = new byte[reader.Length];
                // The whole data chunk has to arrive in a single Read.
                Assert.Equal(data.Length, reader.Read(data, 0, data.Length));
                // Each frame is 4 bytes, so channel c of frame i starts at byte i*4 + c*2; e.g.
                // frame 3 of channel 1 is bytes 14–15.
                return Enumerable.Range(0, 2)
                    .Select(c => Enumerable.Range(0, data.Length / 4).Select(i => BitConverter.ToInt16(data, i * 4 + c * 2)).ToArray())
                    .ToArray();
            }
        }

        /// <summary>
        /// Each channel of the replay carries its party's audio, to within u-law's step
        /// </summary>
        public static void AssertCarries(short[] expected, short[] channel)
        {
            // The replay may be longer than the source, but not shorter.
            Assert.True(channel.Length >= expected.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                // The allowed error is |expected|/16 + 8 in integer division, e.g. ±508 around
                // 8000 and ±8 around 0.
                Assert.InRange(channel[i], expected[i] - Math.Abs(expected[i]) / 16 - 8, expected[i] + Math.Abs(expected[i]) / 16 + 8);
            }

            // Any samples past the source's end must be exact zeros, i.e. silent padding.
            Assert.All(channel.Skip(expected.Length), sample => Assert.Equal(0, sample));
        }

        public void Dispose()
        {
            // The service is stopped before its folders are deleted recursively.
            m_server.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// Replaying calls from the recorder stand-in through the running service
    /// </summary>
    [Collection("Server")]
    public class ReplayTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture m_fixture;

        public ReplayTests(ServerFixture fixture)
        {
            m_fixture = fixture;
        }

        private static string Address(int port) => "address=localhost:" + port;

        [Fact]
        public void TwoPartyCallReplaysToAStereoWave()
        {
            short[] local = ServerFixture.Tone(440, 2.5);
            short[] remote = ServerFixture.Tone(1000, 2.5, 12000);
            m_fixture.Record("record", m_fixture.Calls, "1001", m_fixture.WriteWave("1001.wav", local, remote));

            // The same call is replayed over the TLS port and then over the plain port, with the
            // same checks for each.
            foreach (string connection in new[] { Address(ServerFixture.RecorderTlsPort) + "+sslconnection=1", Address(ServerFixture.RecorderPort) })
            {
                var (status, body) = ServerFixture.Replay(connection, "sessionid=S", "itemid=1001_2026121310000000", "databaseid=1");
                Assert.Equal(200, status);
                short[][] channels = ServerFixture.Channels(body);
                // Channel 0 must carry the local tone and channel 1 the remote tone.
                ServerFixture.AssertCarries(local, channels[0]);
                ServerFixture.AssertCarries(remote, channels[1]);
            }
        }

        [Fact]
        public void RecorderDurationModifierChangesTheCallLength()
        {
            m_fixture.Record("record", m_fixture.Calls, "1006", m_fixture.WriteWave("1006.wav", ServerFixture.Tone(440, 2), ServerFixture.Tone(700, 2)));

            // 50% lengthens the 2 s call to 3 s, 150% is ignored; the replay adds 2 s to the call's length
            foreach (var (percent, port, seconds) in new[] { (50, 8092, 5), (150, 8093, 4) })
            {
                // A separate recorder process on its own port per modifier leaves the fixture's
                // shared recorder untouched.
                ProcessStartInfo start = ServerFixture.RecorderStart("serve", m_fixture.Calls, port.ToString());
                start.EnvironmentVariables["RECORDER_DURATION_MODIFIER"] = percent.ToString();
                using (Process recorder = Process.Start(start))
                {
                    // Waits until the port accepts connections, or the replay would fail to
                    // connect.
                    ServerProcess.WaitUntilListening(recorder, port);
                    var (status, body) = ServerFixture.Replay(Address(port), "sessionid=S", "itemid=1006_1", "databaseid=1");
                    // Killed before the assertions, so a failing assertion cannot leave the
                    // process running.
                    recorder.Kill();
                    Assert.Equal(200, status);
                    // At 8 kHz, 5 s is 40000 samples and 4 s is 32000 samples per channel.
                    Assert.Equal(seconds * 8000, ServerFixture.Channels(body)[0].Length);
                }
            }
        }

        [Fact]
        public void FailingCallsAnswerTheirErrors()
        {
            // Every failure must answer 500 with exactly this JSON errors array.
            void AssertErrors(string expected, params string[] arguments)
            {
                var (status, body) = ServerFixture.Replay(arguments);
                Assert.Equal(500, status);
                Assert.Equal("{\"errors\":[" + expected + "]}", Encoding.UTF8.GetString(body));
            }

            // 1002 was never recorded.
            AssertErrors("\"The call is not available for replay.\"", Address(ServerFixture.RecorderPort), "sessionid=S", "itemid=1002_1", "databaseid=1");

            // The status file makes the recorder answer that status for 1003, and each status must
            // map to its own message.
            File.WriteAllText(Path.Combine(m_fixture.Calls, "1003.status"), "8");
            AssertErrors("\"The recorder is not licensed.\\n\\nPlease contact your system administrator.\"", Address(ServerFixture.RecorderPort), "sessionid=S", "itemid=1003_1", "databaseid=1");
            File.WriteAllText(Path.Combine(m_fixture.Calls, "1003.status"), "4");
            AssertErrors("\"Your login has expired. Please log in again.\"", Address(ServerFixture.RecorderPort), "sessionid=S", "itemid=1003_1", "databaseid=1");

            // Nothing listens on port 1: the call ends with the communication error
            AssertErrors("\"There was an error communicating with the recorder.\"", "address=localhost:1", "sessionid=S", "itemid=1002_1", "databaseid=1");

            // The expected body holds two messages, in this order.
            AssertErrors("\"Too many calls were selected for replay (4, 3).\",\"Ignoring request\"", "error", "4", "3");
        }

        [Fact]
        public void SignaturesOfAReplayedCall()
        {
            // Before 1004 has been replayed, no signature values exist for it.
            var (status, body) = ServerProcess.Get($"http://localhost:{ServerProcess.HttpPort}/signature/?itemid=1004_1");
            Assert.Equal(500, status);
            Assert.Equal("{\"errors\":[\"Error retrieving certificate values\"]}", Encoding.UTF8.GetString(body));

            string wave = m_fixture.WriteWave("1004.wav", ServerFixture.Tone(300, 1), ServerFixture.Tone(500, 1));
            m_fixture.Record("record", m_fixture.Calls, "1004", wave);
            m_fixture.Record("record", m_fixture.Calls, "1005", wave);
            // 1005 is altered after recording: its last audio byte no longer matches its signature
            string altered = Path.Combine(m_fixture.Calls, "1005");
            byte[] call = File.ReadAllBytes(altered);
            // Flips alternate bits of the byte, so the audio differs while the stored signature
            // does not.
            call[call.Length - 7] ^= 0x55;
            File.WriteAllBytes(altered, call);
            // 1007's replay stream holds another extra field (u32 type, u32 length, data) before
            // the authentication field: the header's field count and extra data length grow
            m_fixture.Record("record", m_fixture.Calls, "1007", wave);
            string extended = Path.Combine(m_fixture.Calls, "1007");
            call = File.ReadAllBytes(extended);
            byte[] field = { 99, 0, 0, 0, 4, 0, 0, 0, 1, 2, 3, 4 };
            // Increases the u32 at offset 41 by one field and the u32 at offset 45 by the 12 bytes
            // of the new field (type 99, length 4, data 1 to 4), then inserts the field at offset
            // 49.
            BitConverter.GetBytes(BitConverter.ToUInt32(call, 41) + 1).CopyTo(call, 41);
            BitConverter.GetBytes(BitConverter.ToUInt32(call, 45) + (uint)field.Length).CopyTo(call, 45);
            File.WriteAllBytes(extended, call.Take(49).Concat(field).Concat(call.Skip(49)).ToArray());

            foreach (string item in new[] { "1004", "1005", "1007" })
            {
                // The replay must come first, because it produces the signature values that the
                // request below reads.
                Assert.Equal(200, ServerFixture.Replay(Address(ServerFixture.RecorderPort), "sessionid=S", $"itemid={item}_1", "databaseid=1").status);
                (status, body) = ServerProcess.Get($"http://localhost:{ServerProcess.HttpPort}/signature/?itemid={item}_1");
                Assert.Equal(200, status);
                // Splitting the JSON on quotes puts the two keys at parts 1 and 5 and their values
                // at parts 3 and 7.
                string[] parts = Encoding.UTF8.GetString(body).Split('"');
                Assert.Equal(new[] { "signature_generated", "signature" }, new[] { parts[1], parts[5] });
                Assert.Matches("^[0-9A-F]{32}$", parts[3]);
                // The generated and stored signatures match for 1004 and 1007 and differ only for
                // the altered 1005.
                Assert.Equal(item != "1005", parts[3] == parts[7]);
            }
        }
    }
}

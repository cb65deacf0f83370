using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// Replaying a call from a local workspace folder
    /// </summary>
    [Collection("Server")]
    public class WorkspaceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture m_fixture;

        public WorkspaceTests(ServerFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void WorkspaceCallReplaysWithoutTheRecorder()
        {
            // The workspace folder as the service finds it, with the call that the recorder stand-in records into it
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_fixture.LocalApplicationData);
            var fileManager = new WorkspaceManager.FileManager();
            // The same ids R7 and U3 reappear in Workspace.ini and in the replay query.
            Assert.True(fileManager.ConstructWorkspace("My Cases", "R7", "U3", false));
            string calls = fileManager.CallsFolder.Replace('\\', '/');
            string workspace = Path.GetDirectoryName(calls);
            // Two tones of 12000 samples each; their different frequencies make a channel swap
            // fail the checks below.
            short[] local = ServerFixture.Tone(440, 1.5);
            short[] remote = ServerFixture.Tone(700, 1.5);
            m_fixture.Record("record", calls, "2001", m_fixture.WriteWave("2001.wav", local, remote));
            File.WriteAllText(Path.Combine(workspace, "Workspace.ini"), "[General]\r\nCreatedRecID=R7\r\n");
            // ExtraInfo.dat: MaxCallLength 1800, CallAuthLicensed 1
            File.WriteAllBytes(Path.Combine(workspace, "ExtraInfo.dat"), new uint[] { 1, 1800, 2, 1 }.SelectMany(BitConverter.GetBytes).ToArray());

            // The workspace name is pre-encoded because Replay does not encode arguments.
            string[] arguments = { "address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "userid=U3", "recorderid=R7", "workspace=My%20Cases", "databaseid=1" };
            var (status, body) = ServerFixture.Replay(arguments.Concat(new[] { "itemid=2001_1" }).ToArray());
            Assert.Equal(200, status);
            short[][] channels = ServerFixture.Channels(body);
            // Channel 0 must carry the first party written to 2001.wav, and channel 1 the second.
            ServerFixture.AssertCarries(local, channels[0]);
            ServerFixture.AssertCarries(remote, channels[1]);

            // The call authentication licensed by ExtraInfo.dat computed the signature
            (status, body) = ServerProcess.Get($"http://localhost:{ServerProcess.HttpPort}/signature/?itemid=2001_1");
            // Splitting JSON such as {"a":"X","b":"Y"} on '"' puts X at index 3 and Y at index 7.
            string[] parts = Encoding.UTF8.GetString(body).Split('"');
            Assert.Matches("^[0-9A-F]{32}$", parts[3]);
            Assert.Equal(parts[3], parts[7]);

            (status, body) = ServerFixture.Replay(arguments.Concat(new[] { "itemid=2002_1" }).ToArray());
            // Item 2002 was never recorded into the calls folder.
            Assert.Equal(500, status);
            Assert.Equal("{\"errors\":[\"The call could not be retrieved from the workspace.\"]}", Encoding.UTF8.GetString(body));
        }
    }
}

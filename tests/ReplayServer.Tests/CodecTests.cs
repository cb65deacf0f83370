using System.IO;
using System.Linq;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// Calls whose data types take the other branches of the converter choice: SRTP, P25, SMS
    /// </summary>
    [Collection("Server")]
    public class CodecTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture m_fixture;

        public CodecTests(ServerFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void SrtpCallDecryptsToTheAudioOfItsPlainTwin()
        {
            string wave = m_fixture.WriteWave("6001.wav", ServerFixture.Tone(440, 1.2), ServerFixture.Tone(900, 1.2));
            m_fixture.Record("record", m_fixture.Calls, "6001", wave);
            m_fixture.Record("record-srtp", m_fixture.Calls, "6002", wave);

            var plain = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6001_1", "databaseid=1");
            var srtp = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6002_1", "databaseid=1");
            Assert.Equal(200, srtp.status);
            Assert.Equal(plain.body, srtp.body);

            // With a wrong key from the recorder no packet passes authentication: silence
            File.WriteAllText(Path.Combine(m_fixture.Calls, "6002.key"), "AES_CM_128_HMAC_SHA1_80 inline:AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");
            srtp = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6002_1", "databaseid=1");
            Assert.Equal(200, srtp.status);
            Assert.All(ServerFixture.Channels(srtp.body), channel => Assert.All(channel, sample => Assert.Equal(0, sample)));
        }
    }
}

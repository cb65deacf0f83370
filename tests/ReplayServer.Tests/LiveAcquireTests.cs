using System;
using System.Linq;
using System.Text;
using Xunit;

namespace ReplayServer.Tests
{
    /// <summary>
    /// Live acquire of an item on which the recorder acquires two calls one after the other
    /// </summary>
    [Collection("Server")]
    public class LiveAcquireTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture m_fixture;

        public LiveAcquireTests(ServerFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void LiveItemReturnsTheAcquiredAudio()
        {
            short[][] first = { ServerFixture.Tone(440, 1.5), ServerFixture.Tone(660, 1.5) };
            short[][] second = { ServerFixture.Tone(880, 1.5), ServerFixture.Tone(1200, 1.5) };
            m_fixture.Record("record-live", m_fixture.Calls, "4001", m_fixture.WriteWave("4001a.wav", first), m_fixture.WriteWave("4001b.wav", second));

            var (status, body) = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=4001_1", "replaymode=1");
            Assert.Equal(200, status);
            short[][] channels = ServerFixture.Channels(body);

            // The second call's audio ends the acquired audio, and the first call's stands before it
            int lastAudio = Array.FindLastIndex(channels[0], sample => sample != 0);
            int secondStart = lastAudio + 1 - second[0].Length;
            ServerFixture.AssertCarries(second[0], channels[0].Skip(secondStart).ToArray());
            ServerFixture.AssertCarries(second[1], channels[1].Skip(secondStart).ToArray());
            Assert.InRange(channels[0].Take(secondStart).Count(sample => sample != 0), 8000, first[0].Length);

            // An item whose id makes no call container fails alone; the service answers on
            m_fixture.Record("record-live", m_fixture.Calls, "live", m_fixture.WriteWave("live.wav", first));
            Assert.Equal(500, ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=live_1", "replaymode=1").status);

            (status, body) = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=4002_1", "replaymode=1");
            Assert.Equal(500, status);
            Assert.Equal("{\"errors\":[\"The item is not available for live acquire.\"]}", Encoding.UTF8.GetString(body));
        }
    }
}

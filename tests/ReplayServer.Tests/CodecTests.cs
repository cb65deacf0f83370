using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MotorolaAstroP25Replay;
using WCFShared;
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
            // Both recordings use the same two-channel wave, local 440 Hz and remote 900 Hz.
            string wave = m_fixture.WriteWave("6001.wav", ServerFixture.Tone(440, 1.2), ServerFixture.Tone(900, 1.2));
            m_fixture.Record("record", m_fixture.Calls, "6001", wave);
            // Recorded once in plain form as 6001 and once as SRTP as 6002, so their replays must
            // match.
            m_fixture.Record("record-srtp", m_fixture.Calls, "6002", wave);

            var plain = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6001_1", "databaseid=1");
            var srtp = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6002_1", "databaseid=1");
            Assert.Equal(200, srtp.status);
            // Byte equality proves that every SRTP packet was authenticated and decrypted exactly.
            Assert.Equal(plain.body, srtp.body);

            // With a wrong key from the recorder no packet passes authentication: silence
            File.WriteAllText(Path.Combine(m_fixture.Calls, "6002.key"), "AES_CM_128_HMAC_SHA1_80 inline:AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");
            // The replay still answers 200: packets that fail authentication are dropped instead
            // of failing the call.
            srtp = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=6002_1", "databaseid=1");
            Assert.Equal(200, srtp.status);
            Assert.All(ServerFixture.Channels(srtp.body), channel => Assert.All(channel, sample => Assert.Equal(0, sample)));
        }

        [Fact]
        public void P25CallDecodesThroughTheTranscoderThenTheCache()
        {
            // A call id of its own, so that no earlier run's cache file answers for it
            string item = new Random().Next(1000000, 9999999).ToString();
            string wave = m_fixture.WriteWave("p25.wav", ServerFixture.Tone(440, 1.2));
            m_fixture.Record("record-p25", m_fixture.Calls, item, wave);
            string transcoded = Path.Combine(m_fixture.Calls, "transcoded");

            // The TLS recorder port is used because only through it does the transcoder answer
            // (see the plain-port case below).
            var first = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderTlsPort, "sslconnection=1", "sessionid=S", $"itemid={item}_1", "databaseid=1");
            Assert.Equal(200, first.status);
            short[] local = ServerFixture.Channels(first.body)[0];
            // 20 blocks of 60 ms, decoded by the transcoder stand-in to tones near 440 Hz
            Assert.Equal(20, int.Parse(File.ReadAllText(transcoded)));
            // At 8 kHz a 60 ms block holds 480 samples. The range allows up to one block's worth
            // of zero samples.
            Assert.InRange(local.Count(sample => sample != 0), 19 * 480, 20 * 480);
            // Counts sign changes over the first second. A tone of f Hz changes sign about 2f
            // times a second, so half the count near 440 confirms the frequency.
            int crossings = local.Take(8000).Zip(local.Skip(1), (a, b) => (a < 0) != (b < 0) ? 1 : 0).Sum();
            Assert.InRange(crossings / 2, 400, 460);

            var second = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderTlsPort, "sslconnection=1", "sessionid=S", $"itemid={item}_1", "databaseid=1");
            Assert.Equal(first.body, second.body);
            // The counter is still 20 and the audio is identical, so the second replay came from
            // the cache without calling the transcoder.
            Assert.Equal(20, int.Parse(File.ReadAllText(transcoded)));

            // Through the plain recorder no transcoder answers: the replay stops with the error
            m_fixture.Record("record-p25", m_fixture.Calls, item + "1", wave);
            var unreachable = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", $"itemid={item}1_1", "databaseid=1");
            Assert.Equal(500, unreachable.status);
            Assert.Equal("{\"errors\":[\"There are not enough audio decoding resources available to replay this call.\\n\\nPlease try again later.\"]}", Encoding.UTF8.GetString(unreachable.body));
        }

        [Fact]
        public void SmsItemIsSpoken()
        {
            m_fixture.Record("record-sms", m_fixture.Calls, "9001", "Meet me at the north gate at nine tonight.");

            var (status, body) = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=9001_1", "databaseid=1");
            Assert.Equal(200, status);
            short[] local = ServerFixture.Channels(body)[0];
            // The first and last samples louder than 500 bound the spoken part.
            int first = Array.FindIndex(local, sample => Math.Abs((int)sample) > 500);
            int last = Array.FindLastIndex(local, sample => Math.Abs((int)sample) > 500);
            // Eight words take one to five seconds to say
            Assert.InRange(last - first, 8000, 5 * 8000);
            // More than a tenth of the bounded span must be loud, so the span is speech rather
            // than two isolated spikes.
            Assert.True(local.Skip(first).Take(last - first).Count(sample => Math.Abs((int)sample) > 500) > (last - first) / 10);

            // An empty SMS is silence
            m_fixture.Record("record-sms", m_fixture.Calls, "9002", "");
            (status, body) = ServerFixture.Replay("address=localhost:" + ServerFixture.RecorderPort, "sessionid=S", "itemid=9002_1", "databaseid=1");
            Assert.Equal(200, status);
            Assert.All(ServerFixture.Channels(body), channel => Assert.All(channel, sample => Assert.Equal(0, sample)));
        }
    }

    /// <summary>
    /// The P25 decoding session and cache, which the P25 replay rests on
    /// </summary>
    public class P25TranscodingTests
    {
        /// <summary>
        /// A transcoder whose dongles are all in use: each session it opens is never valid
        /// </summary>
        private class BusyTranscoder : IAudioTranscoderService
        {
            /// <summary>
            /// Counts the sessions the client opens, that is, its attempts.
            /// </summary>
            public int Opened;
            public string OpenDecodingSession(uint codecType) => "busy-" + ++Opened;
            public bool IsSessionValid(string sessionId) => false;
            public byte[] DecodeAudioBytes(string sessionId, byte[] encodedBytes) => throw new InvalidOperationException();
            public void CloseDecodingSession(string sessionId) { }
        }

        [Fact]
        public void NoValidSessionEndsAfterItsAttempts()
        {
            var transcoder = new BusyTranscoder();
            var client = new AudioTranscoderClient(transcoder, 20);
            // Run on a task so that the wait below can bound a client that never gives up to 60
            // seconds.
            Task<byte[]> transcode = Task.Run(() => client.TranscodeAudio(new byte[33]));
            Assert.True(((IAsyncResult)transcode).AsyncWaitHandle.WaitOne(60000));
            Assert.IsType<AudioTranscodingServiceNoResourceException>(transcode.Exception.InnerException);
            // The client must stop after exactly 15 sessions, none of them valid.
            Assert.Equal(15, transcoder.Opened);
        }

        [Fact]
        public void CacheEndingWithinAFrameGivesItsLastBlocks()
        {
            // A fresh temp file name per run, deleted in the finally block.
            var file = new FileIdentifier("test", 1) { File = new FileInfo(Path.Combine(Path.GetTempPath(), "p25-cache-" + Guid.NewGuid().ToString("N"))) };
            // 640 bytes of known content. Per the test's name, the data ends within a frame.
            byte[] cached = Enumerable.Range(0, 640).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(file.File.FullName, cached);
            try
            {
                var cache = new CacheFileIo(new LockableFile(file));
                // Asking for more than remains still returns everything left, and the next read
                // returns nothing.
                Assert.Equal(cached, cache.GetNextData(3));
                Assert.Empty(cache.GetNextData(3));
            }
            finally
            {
                file.File.Delete();
            }
        }
    }
}

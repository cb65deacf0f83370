using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NAudio.Codecs;
using NAudio.Wave;

namespace Recorder
{
    /// <summary>
    /// One frame of a replay stream: packets of one party and one data type
    /// </summary>
    internal class Frame
    {
        public const byte First = 0x10;
        public const byte Last = 0x20;

        public uint CallId;
        public byte Flags;
        public byte DataType;
        public readonly List<byte[]> Packets = new List<byte[]>();

        /// <summary>
        /// A packet: u32 unix seconds, u16 time within the second in 16-microsecond units, u16
        /// length, payload
        /// </summary>
        public void AddPacket(DateTime time, byte[] payload)
        {
            var packet = new MemoryStream();
            var writer = new BinaryWriter(packet);
            writer.Write((uint)(time - CallWriter.UnixEpoch).TotalSeconds);
            writer.Write((ushort)Math.Ceiling(time.Millisecond * 1000 / 16.0));
            writer.Write((ushort)payload.Length);
            writer.Write(payload);
            Packets.Add(packet.ToArray());
        }

        public void WriteTo(BinaryWriter writer, bool live)
        {
            if (live)
            {
                writer.Write(CallId);
            }

            writer.Write(Flags);
            writer.Write(DataType);
            writer.Write((uint)Packets.Sum(p => p.Length));
            Packets.ForEach(writer.Write);
        }
    }

    /// <summary>
    /// Makes the files the stand-in serves: u16 stream version, then the replay stream
    /// </summary>
    internal static class CallWriter
    {
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public const byte ULaw = 2;
        public const byte Srtp = 27;
        public const byte Imbe = 20;
        public const byte Sms = 18;
        public const int SampleRate = 8000;
        public const int PacketSamples = 160;
        private const ushort ReplayVersion = 4;
        private const ushort LiveAcquireVersion = 7;
        private const uint RdtAuthentication = 1;
        private const uint DeviceId = 1;

        /// <summary>
        /// A call recorded from a WAV file (8 kHz, 16-bit; left channel party 0, right party 1)
        /// as u-law packets of 20 ms, signed as the recorder signs it
        /// </summary>
        public static byte[] FromWave(string wavePath)
        {
            short[][] parties = ReadParties(wavePath);
            DateTime start = StartTime();
            List<Frame> frames = AudioFrames(0, start, parties, ULaw, PacketSamples, ULawPacket);
            return Version4(start, parties[0].Length * 1000 / SampleRate, parties.Length, frames);
        }

        /// <summary>
        /// Now, in whole seconds
        /// </summary>
        public static DateTime StartTime()
        {
            DateTime now = DateTime.UtcNow;
            return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// An SRTP call: RTP u-law packets (one SSRC per party) protected with a new key, which
        /// is given back as the SDES crypto attribute the recorder hands out
        /// </summary>
        public static byte[] SrtpFromWave(string wavePath, out string cryptoAttribute)
        {
            short[][] parties = ReadParties(wavePath);
            DateTime start = StartTime();
            byte[] masterKeyAndSalt = new byte[30];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(masterKeyAndSalt);
            }

            cryptoAttribute = SrtpProtector.CryptoAttribute(masterKeyAndSalt);
            var sequences = new ushort[parties.Length];
            using (var protector = new SrtpProtector(masterKeyAndSalt))
            {
                List<Frame> frames = AudioFrames(0, start, parties, Srtp, PacketSamples, (party, block) =>
                {
                    ushort sequence = sequences[party]++;
                    uint timestamp = (uint)(sequence * PacketSamples);
                    byte[] header = { 0x80, 0, (byte)(sequence >> 8), (byte)sequence,
                        (byte)(timestamp >> 24), (byte)(timestamp >> 16), (byte)(timestamp >> 8), (byte)timestamp,
                        0x5E, 0xC0, 0x00, (byte)party };
                    return protector.Protect(header.Concat(ULawPacket(party, block)).ToArray());
                });
                return Version4(start, parties[0].Length * 1000 / SampleRate, parties.Length, frames);
            }
        }

        /// <summary>
        /// A P25 call: IMBE packets of 33 bytes, each 60 ms of audio as three 11-byte blocks that
        /// hold the frequency and amplitude of 20 ms (the transcoder stand-in's own vocoder)
        /// </summary>
        public static byte[] P25FromWave(string wavePath)
        {
            short[][] parties = ReadParties(wavePath);
            DateTime start = StartTime();
            List<Frame> frames = AudioFrames(0, start, parties, Imbe, 3 * PacketSamples, (party, samples) =>
            {
                byte[] packet = new byte[3 * Transcoder.BlockBytes];
                for (int block = 0; block < 3; block++)
                {
                    short[] blockSamples = samples.Skip(block * PacketSamples).Take(PacketSamples).ToArray();
                    int crossings = blockSamples.Zip(blockSamples.Skip(1), (a, b) => (a < 0) != (b < 0) ? 1 : 0).Sum();
                    int frequency = crossings * SampleRate / 2 / PacketSamples;
                    int amplitude = blockSamples.Length > 0 ? blockSamples.Max(s => Math.Abs((int)s)) : 0;
                    packet[block * Transcoder.BlockBytes] = (byte)(frequency >> 8);
                    packet[block * Transcoder.BlockBytes + 1] = (byte)frequency;
                    packet[block * Transcoder.BlockBytes + 2] = (byte)(amplitude >> 8);
                    packet[block * Transcoder.BlockBytes + 3] = (byte)amplitude;
                }

                return packet;
            });
            return Version4(start, parties[0].Length * 1000 / SampleRate, parties.Length, frames);
        }

        /// <summary>
        /// An SMS item: one frame whose packet carries the text
        /// </summary>
        public static byte[] SmsItem(string text)
        {
            DateTime start = StartTime();
            var message = new Frame { DataType = Sms };
            message.AddPacket(start, Encoding.UTF8.GetBytes(text));
            var frames = new List<Frame> { new Frame { Flags = Frame.First, DataType = Sms }, message, new Frame { Flags = Frame.Last, DataType = Sms } };
            return Version4(start, 1000, 1, frames);
        }

        /// <summary>
        /// A live item: the calls of the WAV files one after the other, a second apart
        /// </summary>
        public static byte[] LiveFromWaves(string[] wavePaths)
        {
            DateTime start = StartTime();
            var frames = new List<Frame>();
            int maxParties = 1;
            for (uint call = 1; call <= wavePaths.Length; call++)
            {
                short[][] parties = ReadParties(wavePaths[call - 1]);
                maxParties = Math.Max(maxParties, parties.Length);
                frames.AddRange(AudioFrames(call, start, parties, ULaw, PacketSamples, ULawPacket));
                start = start.AddSeconds(Math.Ceiling((double)parties[0].Length / SampleRate) + 1);
            }

            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            writer.Write(LiveAcquireVersion);
            writer.Write((byte)maxParties);
            frames.ForEach(frame => frame.WriteTo(writer, true));
            return file.ToArray();
        }

        public static short[][] ReadParties(string wavePath)
        {
            using (var reader = new WaveFileReader(wavePath))
            {
                if (reader.WaveFormat.SampleRate != SampleRate || reader.WaveFormat.BitsPerSample != 16 || reader.WaveFormat.Channels > 2)
                {
                    throw new FormatException(wavePath + " is not 8 kHz 16-bit mono or stereo");
                }

                var data = new byte[reader.Length];
                reader.Read(data, 0, data.Length);
                int channels = reader.WaveFormat.Channels;
                int length = data.Length / 2 / channels;
                return Enumerable.Range(0, channels)
                    .Select(c => Enumerable.Range(0, length).Select(i => BitConverter.ToInt16(data, (i * channels + c) * 2)).ToArray())
                    .ToArray();
            }
        }

        private static byte[] ULawPacket(int party, short[] samples)
        {
            return samples.Select(MuLawEncoder.LinearToMuLawSample).ToArray();
        }

        /// <summary>
        /// The frames of a call: an empty first frame, a frame a second for each party, an empty
        /// last frame. Each block of packetSamples samples becomes one packet payload, in the
        /// frame of the second it starts in.
        /// </summary>
        public static List<Frame> AudioFrames(uint callId, DateTime start, short[][] parties, byte dataType, int packetSamples, Func<int, short[], byte[]> encode)
        {
            var frames = new List<Frame> { new Frame { CallId = callId, Flags = Frame.First, DataType = dataType } };
            int length = parties[0].Length;
            for (int second = 0; second * SampleRate < length; second++)
            {
                for (int party = 0; party < parties.Length; party++)
                {
                    var frame = new Frame { CallId = callId, Flags = (byte)party, DataType = dataType };
                    int firstSample = (second * SampleRate + packetSamples - 1) / packetSamples * packetSamples;
                    for (int sample = firstSample; sample < Math.Min(length, (second + 1) * SampleRate); sample += packetSamples)
                    {
                        short[] block = parties[party].Skip(sample).Take(packetSamples).ToArray();
                        frame.AddPacket(start.AddMilliseconds(sample * 1000 / SampleRate), encode(party, block));
                    }

                    frames.Add(frame);
                }
            }

            frames.Add(new Frame { CallId = callId, Flags = (byte)(Frame.Last | (parties.Length - 1)), DataType = dataType });
            return frames;
        }

        /// <summary>
        /// A version 4 stream: the 47-byte header, the authentication block, the frames
        /// </summary>
        public static byte[] Version4(DateTime start, int durationMs, int parties, List<Frame> frames)
        {
            string startTime = start.ToString("yyyyMMddHHmmss") + "00";
            string endTime = start.AddMilliseconds(durationMs).ToString("yyyyMMddHHmmss") + "00";

            var authentication = new MemoryStream();
            var block = new BinaryWriter(authentication);
            block.Write(RdtAuthentication);
            block.Write(4u + 58u);
            block.Write(1u);
            block.Write(0u);
            block.Write(DeviceId);
            block.Write(Padded(startTime, 17));
            block.Write(Padded(Signature(frames, startTime), 33));

            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            writer.Write(ReplayVersion);
            writer.Write(Padded(startTime, 17));
            writer.Write(Padded(endTime, 17));
            writer.Write((uint)durationMs);
            writer.Write((byte)parties);
            writer.Write(1u);
            writer.Write((uint)authentication.Length);
            writer.Write(authentication.ToArray());
            frames.ForEach(frame => frame.WriteTo(writer, false));
            return file.ToArray();
        }

        /// <summary>
        /// MD5 of the packets, the 16 start-time characters and the device id, in hex
        /// </summary>
        private static string Signature(List<Frame> frames, string startTime)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] signed = frames.SelectMany(f => f.Packets).SelectMany(p => p)
                    .Concat(Encoding.ASCII.GetBytes(startTime.Substring(0, 16)))
                    .Concat(BitConverter.GetBytes(DeviceId)).ToArray();
                return BitConverter.ToString(md5.ComputeHash(signed)).Replace("-", "");
            }
        }

        private static byte[] Padded(string text, int length)
        {
            var bytes = new byte[length];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length - 1), bytes, 0);
            return bytes;
        }
    }
}

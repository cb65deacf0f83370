using System;
using System.Linq;
using System.Security.Cryptography;

namespace Recorder
{
    /// <summary>
    /// Protects RTP packets as SRTP with AES_CM_128_HMAC_SHA1_80 (RFC 3711): session keys derived
    /// from the master key and salt, the payload encrypted in counter mode, an 80-bit HMAC-SHA1 tag
    /// appended. The rollover counter stays 0, enough for calls of under 65536 packets.
    /// </summary>
    internal sealed class SrtpProtector : IDisposable
    {
        private readonly Aes m_aes = Aes.Create();
        private readonly byte[] m_sessionSalt;
        private readonly HMACSHA1 m_hmac;

        public SrtpProtector(byte[] masterKeyAndSalt)
        {
            byte[] masterKey = masterKeyAndSalt.Take(16).ToArray();
            byte[] masterSalt = masterKeyAndSalt.Skip(16).Take(14).ToArray();
            m_aes.Mode = CipherMode.ECB;
            m_aes.Padding = PaddingMode.None;
            byte[] sessionKey = Derive(masterKey, masterSalt, 0x00, 16);
            m_hmac = new HMACSHA1(Derive(masterKey, masterSalt, 0x01, 20));
            m_sessionSalt = Derive(masterKey, masterSalt, 0x02, 14);
            m_aes.Key = sessionKey;
        }

        /// <summary>
        /// The SDES crypto attribute that names the suite and the master key and salt
        /// </summary>
        public static string CryptoAttribute(byte[] masterKeyAndSalt)
        {
            return "AES_CM_128_HMAC_SHA1_80 inline:" + Convert.ToBase64String(masterKeyAndSalt);
        }

        public byte[] Protect(byte[] rtp)
        {
            const int header = 12;
            ushort sequence = (ushort)(rtp[2] << 8 | rtp[3]);
            byte[] iv = new byte[16];
            Array.Copy(m_sessionSalt, iv, 14);
            for (int i = 0; i < 4; i++)
            {
                iv[4 + i] ^= rtp[8 + i];
            }

            iv[12] ^= (byte)(sequence >> 8);
            iv[13] ^= (byte)sequence;
            byte[] protectedPacket = (byte[])rtp.Clone();
            byte[] keystream = KeyStream(m_aes, iv, rtp.Length - header);
            for (int i = header; i < rtp.Length; i++)
            {
                protectedPacket[i] ^= keystream[i - header];
            }

            byte[] tag = m_hmac.ComputeHash(protectedPacket.Concat(new byte[4]).ToArray());
            return protectedPacket.Concat(tag.Take(10)).ToArray();
        }

        public void Dispose()
        {
            m_aes.Dispose();
            m_hmac.Dispose();
        }

        private static byte[] Derive(byte[] masterKey, byte[] masterSalt, byte label, int length)
        {
            byte[] iv = new byte[16];
            Array.Copy(masterSalt, iv, 14);
            iv[7] ^= label;
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = masterKey;
                return KeyStream(aes, iv, length);
            }
        }

        /// <summary>
        /// AES in counter mode: the IV with a 16-bit block counter added in its last two bytes
        /// </summary>
        private static byte[] KeyStream(Aes aes, byte[] iv, int length)
        {
            byte[] stream = new byte[(length + 15) / 16 * 16];
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                for (int block = 0; block * 16 < length; block++)
                {
                    byte[] counter = (byte[])iv.Clone();
                    int sum = (counter[14] << 8 | counter[15]) + block;
                    counter[14] = (byte)(sum >> 8);
                    counter[15] = (byte)sum;
                    encryptor.TransformBlock(counter, 0, 16, stream, block * 16);
                }
            }

            return stream.Take(length).ToArray();
        }
    }
}

/*
 * Holds a call ID with a private copy of the first bufferLength bytes of the supplied data;
 * Array.Copy throws if dataBuffer is shorter than bufferLength. Resize only ever grows the buffer:
 * a request of 150 on a 100-byte buffer keeps those bytes and zero-fills the last 50.
 */
using System;
using System.Security.Cryptography;

namespace ReplayClasses
{
    public class CallDataBuffer
    {
        public uint CallID { get; private set; }
        public byte[] DataBuffer { get; private set; }

        public CallDataBuffer(uint callID, byte[] dataBuffer, long bufferLength)
        {
            CallID = callID;

            DataBuffer = new byte[bufferLength];
            Array.Copy(dataBuffer, DataBuffer, bufferLength);
        }

        public void Resize(long bufferLength)
        {
            if (bufferLength > DataBuffer.Length)
            {
                byte[] dataBuffer = new byte[bufferLength];
                Array.Copy(DataBuffer, dataBuffer, DataBuffer.Length);

                DataBuffer = dataBuffer;
            }
        }
    }
}

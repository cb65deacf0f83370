/*
 * Extension methods that read a big-endian 16-bit unsigned value from a byte array, either at the
 * start or at a given offset.
 */
using System;
using System.Net;

namespace ReplayClasses
{
    /// <summary>
    /// Reads network byte order values from byte arrays
    /// </summary>
    public static class ArrayExtensions
    {
        public static ushort GetUint16(this byte[] source)
        {
            // Worked example: bytes 0x01, 0x02 give 258. They are read as an Int16, swapped to
            // host order, then cast to ushort.
            return (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(source, 0));
        }

        public static ushort GetUint16(this byte[] source, int offset)
        {
            return (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(source, offset));
        }
    }
}

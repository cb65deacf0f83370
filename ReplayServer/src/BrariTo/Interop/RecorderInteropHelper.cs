/*
 * Converts between managed values and the byte layouts used by native code: timestamps to and from
 * a compact 16-digit text form, structs to and from raw bytes through a temporary unmanaged block,
 * and strings to and from zero-terminated and double-zero-terminated byte arrays. Every struct
 * conversion sizes its buffer through SizeOf(Type), so an explicit Size on a struct layout decides
 * how many bytes move. Several string encoders use Encoding.Default, while the decoders that take
 * no encoding use ASCII, so non-ASCII text may not read back unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BrariTo.Interop
{
    public static class RecorderInteropHelper
    {
        public const int ExtDandTLength = 17;
        private static readonly byte[] NullTerminator = new byte[1];
        /// <summary>
        /// Four-digit year, month, day, 24-hour hour, minute, second and hundredths with no
        /// separators, giving 16 characters; hundredths are cut rather than rounded, so a round
        /// trip drops finer fractions.
        /// </summary>
        private const string EXT_DAND_T_FORMAT = "yyyyMMddHHmmssff";

        public static string DateTimeToExtDandT(DateTime dateTime)
        {
            var invariantCulture = CultureInfo.InvariantCulture;
            return dateTime.ToString(EXT_DAND_T_FORMAT, invariantCulture);
        }

        public static DateTime ExtDandTToDateTime(string extDandT)
        {
            var invariantCulture = CultureInfo.InvariantCulture;
            // ParseExact throws FormatException unless the text matches the pattern exactly, and
            // the result has DateTimeKind.Unspecified.
            return DateTime.ParseExact(extDandT, EXT_DAND_T_FORMAT, invariantCulture);
        }

        public static byte[] StructToByteArray<T>(T obj)
            where T : struct
        {
            var size = SizeOf<T>();
            var array = new byte[size];
            // A zero size returns an empty array; otherwise the struct is marshalled into a fresh
            // unmanaged block and copied out, with fDeleteOld false because the new block holds no
            // earlier structure.
            if (size != 0)
            {
                var ptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, array, 0, size);
                Marshal.FreeHGlobal(ptr);
            }

            return array;
        }

        public static void StructToByteArray<T>(T obj, byte[] buffer, int offset = 0)
            where T : struct
        {
            var size = SizeOf<T>();
            // Writes nothing, and raises no error, when fewer than SizeOf<T>() bytes remain from
            // offset.
            if (size != 0 && buffer.Length - offset >= size)
            {
                var ptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, buffer, offset, size);
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static T ByteArrayToStruct<T>(byte[] source)
            where T : struct
        {
            return ByteArrayToStruct<T>(source, 0);
        }

        public static T ByteArrayToStruct<T>(byte[] source, int offset)
            where T : struct
        {
            var obj = default(T);
            var size = SizeOf<T>();
            // A zero size yields default(T); Marshal.Copy throws when too few bytes follow offset,
            // and the finally block still frees the block.
            if (size != 0)
            {
                var ptr = Marshal.AllocHGlobal(size);
                try
                {
                    Marshal.Copy(source, offset, ptr, size);
                    obj = (T) Marshal.PtrToStructure(ptr, typeof (T));
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }

            return obj;
        }

        public static int SizeOf<T>()
            where T : struct
        {
            return SizeOf(typeof (T));
        }

        public static int SizeOf(object obj)
        {
            return SizeOf(obj.GetType());
        }

        public static int SizeOf(Type type)
        {
            if (type == null) return 0;
            // A nonzero Size on an explicit layout wins, so [StructLayout(LayoutKind.Explicit,
            // Size = 64)] gives 64 whatever the fields; a null type gives 0.
            return 
                type.StructLayoutAttribute?.Value == LayoutKind.Explicit && type.StructLayoutAttribute.Size != 0 ?
                    type.StructLayoutAttribute.Size :
                    Marshal.SizeOf(type);
        }

        public static byte[] StringToCString(string str)
        {
            return StringToCString(str, Encoding.Default);
        }

        public static byte[] StringToCString(string str, Encoding encoding)
        {
            // Adds one zero byte, so "AB" in ASCII becomes 41 42 00.
            return encoding
                .GetBytes(str)
                .Concat(NullTerminator)
                .ToArray();
        }

        public static byte[] TruncateStringToNullTerminatedByteArray(string str, int truncatedByteLength)
        {
            // Zero or less gives an empty array with no terminator; null or empty text gives one
            // zero byte.
            if (truncatedByteLength <= 0)
            {
                return new byte[0];
            }
            if (string.IsNullOrEmpty(str))
            {
                return new byte[1];
            }

            // The limit counts bytes, not characters. Example: "Hello" with limit 3 gives H e l
            // plus a zero (4 bytes); limit 10 is clamped to 5, giving 6 bytes.
            var nameBytes = Encoding.Default.GetBytes(str);
            if (truncatedByteLength > nameBytes.Length)
            {
                truncatedByteLength = nameBytes.Length;
            }

            var trimmedMultiByteByteBuffer = new byte[truncatedByteLength + 1];
            Array.Copy(
                sourceArray: nameBytes, 
                destinationArray: trimmedMultiByteByteBuffer, 
                length: truncatedByteLength);
            trimmedMultiByteByteBuffer[trimmedMultiByteByteBuffer.Length - 1] = 0;
            return trimmedMultiByteByteBuffer;
        }

        public static string CStringToString(byte[] cstr)
        {
            return CStringToString(cstr, 0);
        }

        public static string CStringToString(byte[] cstr, Encoding encoding)
        {
            return CStringToString(cstr, 0, encoding);
        }

        public static string CStringToString(byte[] cstr, int offset)
        {
            return CStringToString(cstr, offset, Encoding.ASCII);
        }

        public static string CStringToString(byte[] cstr, int offset, Encoding encoding)
        {
            // Stops before the first zero at or after offset, or runs to the end; 'A','B',0,'C'
            // gives "AB" from offset 0 and "C" from offset 3.
            var terminatorIndex = Array.FindIndex(cstr, offset, x => x == '\0');

            return terminatorIndex >= 0
                ? encoding.GetString(cstr, offset, terminatorIndex - offset)
                : encoding.GetString(cstr, offset, cstr.Length - offset);
        }

        public static string CStringToString(byte[] cstr, int offset, int length)
        {
            var terminatorIndex = Array.FindIndex(cstr, offset, x => x == '\0');
            // With no zero inside length bytes, the end becomes offset + length clamped to the
            // array; 'A','B','C','D',0 with length 2 finds the zero at 4, so "AB" is returned.
            if (terminatorIndex - offset > length || terminatorIndex < 0)
            {
                terminatorIndex = Math.Min(offset + length, cstr.Length);
            }

            return 
                Encoding.ASCII.GetString(cstr, offset, terminatorIndex - offset);
        }

        public static byte[] StringsToDoubleNullTerminated(int maxLength, params string[] strings)
        {
            // The zero-filled buffer keeps its last byte for the final terminator; with maxLength
            // 10, "ab" and "cd" land at 0 and 3 with their zeros, leaving the index at 6.
            var result = new byte[maxLength];
            var currentIndex = 0;

            foreach (var str in strings)
            {
                var cstr = StringToCString(str);

                // room excludes that last byte, and a string that does not fit is cut to room - 1
                // bytes because truncation adds its own zero; maxLength 6 with "abcdefg" stores a
                // b c d and a zero, then stops.
                var room = result.Length - 1 - currentIndex;
                if (cstr.Length > room)
                {
                    cstr = TruncateStringToNullTerminatedByteArray(str, room - 1);
                }

                cstr.CopyTo(result, currentIndex);
                currentIndex += cstr.Length;

                if (currentIndex >= maxLength - 1)
                {
                    currentIndex = maxLength - 1;
                    break;
                }
            }

            if (currentIndex >= 0)
            {
                result[currentIndex] = 0;
            }
            return result;
        }

        public static System.Collections.Generic.IEnumerable<string> DoubleNullTerminatedByteArrayToStrings(byte[] cstrs)
        {
            // Takes the string at offset 0, then the one after every zero byte; the first empty
            // string ends the list, so 'a','b',0,'c',0,0 yields "ab" and "c".
            var result = new System.Collections.Generic.List<string>
            {
                CStringToString(cstrs)
            };

            var extraStrings =
                cstrs.Select((v, i) => new {Value = v, Index = i})
                    .Where(character => character.Value == 0)
                    .Select(divider => CStringToString(cstrs, divider.Index + 1));

            result.AddRange(extraStrings);

            return result.TakeWhile(s => s.Length != 0);
        }
    }
}

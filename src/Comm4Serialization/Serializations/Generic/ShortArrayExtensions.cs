/*
 * Converts between numbers, strings and 16-bit word arrays by reinterpreting raw bytes. Numbers go
 * to bytes through BitConverter, and the bytes are block-copied into words. The reverse pads the
 * words' bytes to a whole number of values and casts them with MemoryMarshal. Byte order therefore
 * follows the host, giving low word first and the first byte in the low half on little-endian
 * machines.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 数值、字符串与字数组的转换：低字在前，每字两个字节，首字节在低半字
    /// </summary>
    public static class ShortArrayExtensions
    {
        /// <summary>
        /// Int32转为2个字
        /// </summary>
        public static short[] ToShorts(this int value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// UInt32转为2个字
        /// </summary>
        public static short[] ToShorts(this uint value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// Int64转为4个字
        /// </summary>
        public static short[] ToShorts(this long value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// UInt64转为4个字
        /// </summary>
        public static short[] ToShorts(this ulong value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// Single转为2个字
        /// </summary>
        public static short[] ToShorts(this float value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// Double转为4个字
        /// </summary>
        public static short[] ToShorts(this double value) => BitConverter.GetBytes(value).ToShorts();

        /// <summary>
        /// 字数组转为Int32数组，不足的高字按符号补齐
        /// </summary>
        public static int[] ToInt32s(this short[] data) => MemoryMarshal.Cast<byte, int>(data.ToBytes(4, true)).ToArray();

        /// <summary>
        /// 字数组转为UInt32数组
        /// </summary>
        public static uint[] ToUInt32s(this short[] data) => MemoryMarshal.Cast<byte, uint>(data.ToBytes(4, false)).ToArray();

        /// <summary>
        /// 字数组转为Int64数组，不足的高字按符号补齐
        /// </summary>
        public static long[] ToInt64s(this short[] data) => MemoryMarshal.Cast<byte, long>(data.ToBytes(8, true)).ToArray();

        /// <summary>
        /// 字数组转为UInt64数组
        /// </summary>
        public static ulong[] ToUInt64s(this short[] data) => MemoryMarshal.Cast<byte, ulong>(data.ToBytes(8, false)).ToArray();

        /// <summary>
        /// 字数组转为Single数组
        /// </summary>
        public static float[] ToSingles(this short[] data) => MemoryMarshal.Cast<byte, float>(data.ToBytes(4, false)).ToArray();

        /// <summary>
        /// 字数组转为Double数组
        /// </summary>
        public static double[] ToDoubles(this short[] data) => MemoryMarshal.Cast<byte, double>(data.ToBytes(8, false)).ToArray();

        /// <summary>
        /// 字符串编码后以paddingChar补足wordCount个字，多出的截去
        /// </summary>
        public static short[] GetShorts(this string value, Encoding encoding, char paddingChar, int wordCount)
        {
            // PadRight only lengthens, and Resize then cuts or zero-fills to exactly wordCount*2
            // bytes, so the result has wordCount words. In ASCII with two words, "B-42" gives
            // 0x2D42 and 0x3234 on little-endian.
            var bytes = encoding.GetBytes(value.PadRight(wordCount * 2, paddingChar));
            Array.Resize(ref bytes, wordCount * 2);
            return bytes.ToShorts();
        }

        /// <summary>
        /// 字数组解码为字符串，trim时去掉末尾的paddingChar
        /// </summary>
        public static string GetString(this short[] data, Encoding encoding, bool trim, char paddingChar)
        {
            var text = encoding.GetString(data.ToBytes(2, false));
            // Only a trailing paddingChar is removed; zero bytes left by the resize in GetShorts
            // remain unless paddingChar is '\0'.
            return trim ? text.TrimEnd(paddingChar) : text;
        }

        /// <summary>
        /// 字节数组转为字数组
        /// </summary>
        private static short[] ToShorts(this byte[] bytes)
        {
            // An odd byte count rounds up, leaving the other byte of the last word zero.
            var data = new short[(bytes.Length + 1) / 2];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        /// <summary>
        /// 字数组转为字节数组，补齐到size的整数倍；signed时按末字的符号补齐
        /// </summary>
        private static byte[] ToBytes(this short[] data, int size, bool signed)
        {
            // Rounds the byte length up to a multiple of size: three words (6 bytes) with size 4
            // become 8 bytes, one full value plus a padded second.
            var bytes = new byte[(data.Length * 2 + size - 1) / size * size];
            Buffer.BlockCopy(data, 0, bytes, 0, data.Length * 2);
            // For signed targets a negative last word gets its padding filled with 0xFF, so one
            // word 0xFFFE reads as Int32 -2 instead of 65534. Empty input gives an empty array.
            if (signed && data.Length > 0 && data[^1] < 0)
            {
                Array.Fill(bytes, (byte)0xFF, data.Length * 2, bytes.Length - data.Length * 2);
            }
            return bytes;
        }
    }
}

/*
 * Adds date-time and string encodings on top of ShortMemoryStream. Dates can be stored in a
 * BCD-style form, where each '-'-separated piece of the format fills one word, or as formatted
 * text. Strings are stored padded to a fixed length. All of these are built on ReadWords and the
 * ShortArrayExtensions conversions.
 */
using Garretor.Comms.Serializations.Generic;
using System.Globalization;
using System.Text;

namespace System.IO
{
    /// <summary>
    /// ShortMemoryStream的时间与字符串读写
    /// </summary>
    public static class ShortMemoryStreamExtensions
    {
        /// <summary>
        /// 按BCD写入时间：格式中以'-'分开的每段占一个字，字的十六进制数字即该段的文本；null写入全0
        /// </summary>
        public static void WriteDateTimeAsBCD(this ShortMemoryStream tagStream, DateTime? value, string format)
        {
            foreach (var part in format.Split('-'))
            {
                // The formatted piece is parsed as a hex number, so its decimal digits become
                // nibbles: minute 30 and second 45 under "mmss" give text "3045" and word 0x3045.
                // Text longer than four digits makes Convert throw.
                tagStream.Write(value.HasValue ? (short)Convert.ToUInt16(value.Value.ToString(part, CultureInfo.InvariantCulture), 16) : (short)0);
            }
        }

        /// <summary>
        /// 按BCD读取时间，全0时为null
        /// </summary>
        public static DateTime? ReadDateTimeByBCD(this ShortMemoryStream srcStream, string format)
        {
            var parts = format.Split('-');
            var data = srcStream.ReadWords(parts.Length);
            if (data.All(word => word == 0))
            {
                return null;
            }
            // Each word is printed with as many hex digits as the piece has letters, which keeps
            // leading zeros so the fixed-width format still parses; 0x0512 under "MMdd" gives
            // "0512".
            var text = string.Join("-", parts.Select((part, i) => ((ushort)data[i]).ToString("X" + part.Length)));
            return DateTime.ParseExact(text, format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 按格式化后的文本写入时间，每字两个字符
        /// </summary>
        public static void WriteDateTimeAsString(this ShortMemoryStream tagStream, DateTime value, Encoding encoding, string format)
        {
            var text = value.ToString(format, CultureInfo.InvariantCulture);
            tagStream.WriteStringEx(text, (text.Length + 1) / 2, encoding, '\0');
        }

        /// <summary>
        /// 按格式化后的文本读取时间
        /// </summary>
        public static DateTime ReadDateTimeByString(this ShortMemoryStream srcStream, Encoding encoding, string format)
        {
            // The word count comes from the format's length, so this matches WriteDateTimeAsString
            // only when the formatted text is as long as the format, as with fixed-width patterns.
            // Trailing '\0' padding is trimmed before parsing.
            var text = srcStream.ReadWords((format.Length + 1) / 2).GetString(encoding, true, '\0');
            return DateTime.ParseExact(text, format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 写入字符串，以paddingChar补足wordCount个字；encoding为null时用ASCII
        /// </summary>
        public static void WriteStringEx(this ShortMemoryStream tagStream, string value, int wordCount, Encoding encoding, char paddingChar)
        {
            var data = value.GetShorts(encoding ?? Encoding.ASCII, paddingChar, wordCount);
            tagStream.Write(data, 0, data.Length);
        }
    }
}

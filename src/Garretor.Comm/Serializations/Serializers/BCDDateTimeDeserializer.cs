/*
 * Reads a date-time value stored in binary-coded decimal from a ShortMemoryStream and hands it
 * back through the base deserializer. The Length override declares a fixed data length of 3 for
 * this field. The encoding, padding and format arguments are only forwarded to the base class and
 * are not used here.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// BCD日付時刻逆シリアライザ。
    /// </summary>
    public class BCDDateTimeDeserializer : DeserializerBase<DateTime>
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻文字形式。</param>
        /// <param name="logger">ロガー。</param>
        public BCDDateTimeDeserializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<BCDDateTimeDeserializer> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// データ長。
        /// </summary>
        public override int Length => 3;

        /// <summary>
        /// The result goes out through the ref parameter, so any value contract held on entry is
        /// overwritten.
        /// </summary>
        protected override void Deserialize(ShortMemoryStream srcStream, ref DateTime contract)
        {
            // All decoding is done by the stream's BCD reader, which receives the constant 20
            // unchanged; any exception it throws reaches the caller.
            contract = srcStream.ReadDateTimeByBCD(20);
        }
    }
}

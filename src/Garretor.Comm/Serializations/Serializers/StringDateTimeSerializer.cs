/*
 * Writes a DateTime into a ShortMemoryStream as text instead of as numeric bytes. It is the only
 * serializer here that uses the encoding and date-time format given at construction, while the
 * padding character is only passed to the base class.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// 文字列日付時刻シリアライザ。
    /// </summary>
    public class StringDateTimeSerializer : SerializerBase<DateTime>
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻文字形式。</param>
        /// <param name="logger">ロガー。</param>
        public StringDateTimeSerializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<StringDateTimeSerializer> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// The written text depends on the encoding and format this instance was built with.
        /// </summary>
        protected override void Serialize(ShortMemoryStream tagStream, DateTime contract)
        {
            // Encoding and DateTimeFormat are base-class members, and the base constructor
            // receives this class's encoding and dateTimeFormat arguments.
            tagStream.WriteDateTimeAsString(contract, Encoding, DateTimeFormat);
        }
    }
}

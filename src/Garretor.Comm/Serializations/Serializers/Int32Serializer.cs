/*
 * Writes a 32-bit integer into a ShortMemoryStream. The encoding, padding and date-time format
 * arguments are only passed through to the base class.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// Int32シリアライザ。
    /// </summary>
    public class Int32Serializer : SerializerBase<int>
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻文字形式。</param>
        /// <param name="logger">ロガー。</param>
        public Int32Serializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int32Serializer> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// Called with the int contract value to be written into the target stream.
        /// </summary>
        protected override void Serialize(ShortMemoryStream tagStream, int contract)
        {
            // The explicitly named WriteInt32 keeps the chosen write method tied to this call
            // rather than to overload resolution on the argument type.
            tagStream.WriteInt32(contract);
        }
    }
}

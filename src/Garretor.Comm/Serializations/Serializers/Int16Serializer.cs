/*
 * Writes a 16-bit integer into a ShortMemoryStream and adds no formatting of its own. The
 * encoding, padding and date-time format arguments are only passed to the base class.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// Int16シリアライザ。
    /// </summary>
    public class Int16Serializer : SerializerBase<short>
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻文字形式。</param>
        /// <param name="logger">ロガー。</param>
        public Int16Serializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int16Serializer> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// Called with the contract value to be written into the target stream.
        /// </summary>
        protected override void Serialize(ShortMemoryStream tagStream, short contract)
        {
            // The Write overload is chosen by the compiler from the argument's static type short,
            // so changing that type would select a different overload.
            tagStream.Write(contract);
        }
    }
}

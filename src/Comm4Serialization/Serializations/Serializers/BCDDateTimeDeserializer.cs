/*
 * Reads a BCDDateTime from a word stream. The encoding, padding character, date format and logger
 * go to DeserializerBase. Length reports three as the size this field consumes, and Deserialize
 * fills the contract's Value by decoding BCD digits laid out by the configured format.
 */
using Garretor.Comms.Contracts;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// BCDDateTime解析器
    /// </summary>
    public class BCDDateTimeDeserializer : DeserializerBase<BCDDateTime>
    {
        /// <summary>
        /// 此列号的消耗字节大小
        /// </summary>
        public override int Length => 3;

        /// <summary>
        /// BCDDateTimeDeserializer
        /// </summary>
        public BCDDateTimeDeserializer(Encoding encoding,
                                       char paddingChar,
                                       string dateTimeFormat,
                                       Microsoft.Extensions.Logging.ILogger<BCDDateTimeDeserializer> logger)
            : base(encoding,
                   paddingChar,
                   dateTimeFormat,
                   logger)
        {

        }

        /// <summary>
        /// 反序列化
        /// </summary>
        protected override void Deserialize(System.IO.ShortMemoryStream srcStream, ref BCDDateTime contract)
        {
            // The contract is passed by ref, so setting Value here changes the caller's copy.
            contract.Value = srcStream.ReadDateTimeByBCD(this.DateTimeFormat);
        }
    }
}

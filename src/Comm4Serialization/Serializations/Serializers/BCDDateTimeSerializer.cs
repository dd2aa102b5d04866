/*
 * Writes a BCDDateTime to a word stream as BCD digits, the writing side of
 * BCDDateTimeDeserializer. The format string handed to the base constructor decides the layout, so
 * both sides need the same format for a value to round-trip.
 */
using Garretor.Comms.Contracts;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// 按BCD编码方式处理DateTime时间
    /// </summary>
    public class BCDDateTimeSerializer : SerializerBase<BCDDateTime>
    {
        /// <summary>
        /// BCDDateTimeSerializer
        /// </summary>
        public BCDDateTimeSerializer(Encoding encoding,
                                     char paddingChar,
                                     string dateTimeFormat,
                                     Microsoft.Extensions.Logging.ILogger<BCDDateTimeSerializer> logger)
            : base(encoding,
                   paddingChar,
                   dateTimeFormat,
                   logger)
        {

        }

        /// <summary>
        /// 序列化
        /// </summary>
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, BCDDateTime contract)
        {
            // Only Value is encoded, and no other member of the contract is written.
            tagStream.WriteDateTimeAsBCD(contract.Value, this.DateTimeFormat);
        }
    }
}

/*
 * Reads a BCDDateTimeWithWeek. Like BCDDateTimeDeserializer, it decodes the date and time from BCD
 * using the configured format. Length reports four instead of three, and the extra unit is a week
 * field that is skipped rather than decoded.
 */
using Garretor.Comms.Contracts;
using System.IO;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// BCDDateTimeWithWeek解析器
    /// </summary>
    public class BCDDateTimeWithWeekDeserializer : DeserializerBase<BCDDateTimeWithWeek>
    {
        /// <summary>
        /// 此列号的消耗字节大小
        /// </summary>
        public override int Length => 4;

        /// <summary>
        /// BCDDateTimeWithWeekDeserializer
        /// </summary>
        public BCDDateTimeWithWeekDeserializer(Encoding encoding,
                                               char paddingChar,
                                               string dateTimeFormat,
                                               Microsoft.Extensions.Logging.ILogger<BCDDateTimeWithWeekDeserializer> logger)
            : base(encoding,
                   paddingChar,
                   dateTimeFormat,
                   logger)
        {

        }

        /// <summary>
        /// 反序列化
        /// </summary>
        protected override void Deserialize(System.IO.ShortMemoryStream srcStream, ref BCDDateTimeWithWeek contract)
        {
            contract.Value = srcStream.ReadDateTimeByBCD(this.DateTimeFormat);
            // Skipping one position leaves the stream at the start of the next field. The week
            // value is never compared with the decoded date.
            srcStream.Seek(1, SeekOrigin.Current);
        }

    }
}

/*
 * Writes a BCDDateTimeWithWeek contract as a BCD date and time followed by a day-of-week bit
 * field. It uses the DateTimeFormat given to the serializer's constructor.
 */
using Garretor.Comms.Contracts;
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// 按BCD编码方式处理DateTime时间
    /// </summary>
    public class BCDDateTimeWithWeekSerializer : SerializerBase<BCDDateTimeWithWeek>
    {
        /// <summary>
        /// BCDDateTimeWithWeekSerializer
        /// </summary>
        public BCDDateTimeWithWeekSerializer(Encoding encoding,
                                             char paddingChar,
                                             string dateTimeFormat,
                                             Microsoft.Extensions.Logging.ILogger<BCDDateTimeWithWeekSerializer> logger)
            : base(encoding,
                   paddingChar,
                   dateTimeFormat,
                   logger)
        {

        }

        /// <summary>
        /// 序列化
        /// </summary>
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, BCDDateTimeWithWeek contract)
        {
            // Value is nullable and is passed to WriteDateTimeAsBCD unchanged.
            tagStream.WriteDateTimeAsBCD(contract.Value, this.DateTimeFormat);
            tagStream.Write(bitStream =>
            {
                // The day of week is written only when a value is present, as 4 bits holding 0
                // (Sunday) to 6 (Saturday). For null, the bit-writer callback writes nothing.
                if (contract.Value.HasValue)
                {
                    bitStream.WriteInteger(4, (int)contract.Value.Value.DayOfWeek);
                }
            });
        }
    }
}

/*
 * Parses a StringDateTime from text in the stream, using the inherited encoding and date-time
 * format.
 */
using Microsoft.Extensions.Logging;

using Garretor.Comms.Contracts;

namespace Garretor.Comms.Serializations.Serializers
{
    public class StringDateTimeDeserializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<StringDateTimeDeserializer> logger)
        : DeserializerBase<StringDateTime>(encoding, paddingChar, dateTimeFormat, logger)
    {
        /// <summary>
        /// Half the format's length: a 14-character format such as yyyyMMddHHmmss gives 7, and odd
        /// lengths round down.
        /// </summary>
        public override int Length => DateTimeFormat.Length / 2;

        protected override void Deserialize(System.IO.ShortMemoryStream srcStream, ref StringDateTime contract)
        {
            contract.Value = srcStream.ReadDateTimeByString(Encoding, DateTimeFormat);
        }
    }
}

/*
 * Writes a StringDateTime's Value as text in the inherited date-time format and encoding.
 */
using Microsoft.Extensions.Logging;

using Garretor.Comms.Contracts;

namespace Garretor.Comms.Serializations.Serializers
{
    public class StringDateTimeSerializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<StringDateTimeSerializer> logger)
        : SerializerBase<StringDateTime>(encoding, paddingChar, dateTimeFormat, logger)
    {
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, StringDateTime contract)
        {
            // Reading it back needs a StringDateTimeDeserializer built with the same format and
            // encoding.
            tagStream.WriteDateTimeAsString(contract.Value, Encoding, DateTimeFormat);
        }
    }
}

/*
 * Writes a 16-bit integer contract to the stream through the stream's Write overload for short,
 * with no conversion or padding.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class Int16Serializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int16Serializer> logger)
        : SerializerBase<Int16>(encoding, paddingChar, dateTimeFormat, logger)
    {
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, Int16 contract)
        {
            tagStream.Write(contract);
        }
    }
}

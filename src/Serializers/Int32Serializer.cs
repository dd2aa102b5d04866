/*
 * Writes an Int32 into a ShortMemoryStream; SerializerBase keeps the shared encoding, padding,
 * date format and logger.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class Int32Serializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int32Serializer> logger)
        : SerializerBase<Int32>(encoding, paddingChar, dateTimeFormat, logger)
    {
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, Int32 contract)
        {
            // None of those settings are used for this type.
            tagStream.WriteInt32(contract);
        }
    }
}

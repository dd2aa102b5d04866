/*
 * Writes a UInt16 into a ShortMemoryStream; SerializerBase keeps the shared encoding, padding,
 * date format and logger.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class UInt16Serializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<UInt16Serializer> logger)
        : SerializerBase<UInt16>(encoding, paddingChar, dateTimeFormat, logger)
    {
        protected override void Serialize(System.IO.ShortMemoryStream tagStream, UInt16 contract)
        {
            // Those settings go unused, and the value goes straight to the stream.
            tagStream.WriteUInt16(contract);
        }
    }
}

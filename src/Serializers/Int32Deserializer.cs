/*
 * Reads an Int32 from a ShortMemoryStream; DeserializerBase keeps the encoding, padding, date
 * format and logger, and this type adds only the length and the read.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class Int32Deserializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int32Deserializer> logger)
        : DeserializerBase<Int32>(encoding, paddingChar, dateTimeFormat, logger)
    {
        /// <summary>
        /// Fixed at 2, twice the 1 that UInt16Deserializer reports.
        /// </summary>
        public override int Length => 2;
        protected override void Deserialize(System.IO.ShortMemoryStream stream, ref Int32 contract)
        {
            contract = stream.ReadInt32();
        }
    }
}

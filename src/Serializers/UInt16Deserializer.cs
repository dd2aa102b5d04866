/*
 * Reads a UInt16 from a ShortMemoryStream, with the base class keeping the encoding, padding, date
 * format and logger.
 */
using System;

using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class UInt16Deserializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<UInt16Deserializer> logger)
        : DeserializerBase<UInt16>(encoding, paddingChar, dateTimeFormat, logger)
    {
        /// <summary>
        /// Fixed at 1, half the Int32 reader's 2.
        /// </summary>
        public override int Length => 1;

        protected override void Deserialize(System.IO.ShortMemoryStream stream, ref ushort contract)
        {
            contract = stream.ReadUInt16();
        }
    }
}

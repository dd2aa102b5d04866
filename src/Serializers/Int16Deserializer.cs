/*
 * Reads one 16-bit integer from a ShortMemoryStream into the contract. If TryRead fails, the
 * contract keeps the value it was passed in with.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Serializers
{
    public class Int16Deserializer(
        System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int16Deserializer> logger)
        : DeserializerBase<Int16>(encoding, paddingChar, dateTimeFormat, logger)
    {
        public override int Length => 1;

        protected override void Deserialize(System.IO.ShortMemoryStream stream, ref short contract)
        {
            if (stream.TryRead(out short result))
            {
                contract = result;
            }
        }
    }
}

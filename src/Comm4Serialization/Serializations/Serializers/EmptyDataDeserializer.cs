/*
 * Deserializes EmptyData purely through DeserializerBase; it declares no members and only forwards
 * its constructor settings.
 */
using Garretor.Comms;
using Garretor.Comms.Serializations;

using Microsoft.Extensions.Logging;

using System;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    [Obsolete("添加无输入参数的交握上报")]
    public class EmptyDataDeserializer : DeserializerBase<Garretor.Comms.EmptyData>
    {
        /// <summary>
        /// Passes all four settings unchanged to the base constructor; this class keeps no state of
        /// its own.
        /// </summary>
        public EmptyDataDeserializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DeserializerBase<EmptyData>> logger) : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }
    }
}

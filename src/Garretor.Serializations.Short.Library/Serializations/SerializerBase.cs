/*
 * Fixes the general serializer base to Int16 with ShortMemoryStream and ShortBitMemoryStream, so
 * derived serializers name only their contract type.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System;
using System.Text;

namespace Garretor.Comms.Serializations
{
    public abstract class SerializerBase<TContract> : SerializerBase<TContract, Int16, ShortMemoryStream, ShortBitMemoryStream>
    {
        /// <summary>
        /// Protected, so only derived serializers call it; all four arguments go unchanged to the
        /// general base.
        /// </summary>
        protected SerializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<SerializerBase<TContract>> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }
    }
}

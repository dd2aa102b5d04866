/*
 * Turns a contract into an element array. It writes the contract into a fresh stream through an
 * overridable step that by default calls SerializeItems, then returns every element the stream
 * holds.
 */
using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器：默认按契约特性逐项写入
    /// </summary>
    public abstract class SerializerBase<TContract, TEle, TStream, TBitStream> : GenericSerializerBase<TContract, TEle, TStream, TBitStream>
        where TStream : IEleStream<TEle, TBitStream>, new()
        where TBitStream : IBitStream
    {
        /// <summary>
        /// 序列化器
        /// </summary>
        protected SerializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public TEle[] Serialize(TContract contract)
        {
            var tagStream = new TStream();
            Serialize(tagStream, contract);
            // ToArray returns the whole stream, not just up to the position, so an override that
            // seeks back and rewrites still yields all elements.
            return tagStream.ToArray();
        }

        /// <summary>
        /// 序列化到流
        /// </summary>
        protected virtual void Serialize(TStream tagStream, TContract contract)
        {
            SerializeItems(tagStream, contract);
        }
    }
}

/*
 * Turns an element array back into a new contract. The data is copied into a fresh stream, which
 * is rewound and passed to an overridable step that by default fills the contract through
 * DeserializeItems.
 */
using Microsoft.Extensions.Logging;
using System.IO;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 解析器：默认按契约特性逐项读出
    /// </summary>
    public abstract class DeserializerBase<TContract, TEle, TStream, TBitStream> : GenericSerializerBase<TContract, TEle, TStream, TBitStream>
        where TContract : new()
        where TStream : IEleStream<TEle, TBitStream>, new()
        where TBitStream : IBitStream
    {
        /// <summary>
        /// 解析器
        /// </summary>
        protected DeserializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public TContract Deserialize(TEle[] data)
        {
            var srcStream = new TStream();
            srcStream.Write(data, 0, data.Length);
            // Writing left the position at the end, so it must be rewound or every read would find
            // no data.
            srcStream.Seek(0, SeekOrigin.Begin);
            var contract = new TContract();
            Deserialize(srcStream, ref contract);
            return contract;
        }

        /// <summary>
        /// 从流反序列化
        /// </summary>
        protected virtual void Deserialize(TStream srcStream, ref TContract contract)
        {
            // DeserializeItems takes an object, so a struct contract is boxed, filled inside the
            // box and unboxed back through ref; without the copy-back the changes would be lost.
            object boxed = contract;
            DeserializeItems(srcStream, boxed);
            contract = (TContract)boxed;
        }
    }
}

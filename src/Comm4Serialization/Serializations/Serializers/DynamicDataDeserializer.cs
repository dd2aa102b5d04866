using Garretor.Comms.Contracts;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// 动态数据反序列化器
    /// </summary>
    public class DynamicDataDeserializer : DeserializerBase<DynamicData>
    {
        /// <summary>
        /// DynamicDataDeserializer
        /// </summary>
        public DynamicDataDeserializer(Encoding encoding,
                                       char paddingChar,
                                       string dateTimeFormat,
                                       Microsoft.Extensions.Logging.ILogger<Serializations.DeserializerBase<DynamicData>> logger)
            : base(encoding,
                   paddingChar,
                   dateTimeFormat,
                   logger)
        {

        }

        /// <summary>
        /// 此列号的消耗字节大小
        /// </summary>
        public override int Length => 1;

        /// <summary>
        /// 反序列化
        /// </summary>
        protected override void Deserialize(System.IO.ShortMemoryStream srcStream, ref DynamicData contract)
        {
        }
    }
}

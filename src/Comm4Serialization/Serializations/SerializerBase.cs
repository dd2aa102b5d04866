using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器
    /// </summary>
    /// <typeparam name="TContract"></typeparam>
    public abstract class SerializerBase<TContract> : SerializerBase<TContract, short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        /// 序列化器
        /// </summary>
        protected SerializerBase(Encoding encoding,
                                 char paddingChar,
                                 string dateTimeFormat,
                                 ILogger<SerializerBase<TContract>> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }
    }
}

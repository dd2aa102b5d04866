using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 解析器
    /// </summary>
    public abstract class DeserializerBase<TContract> : DeserializerBase<TContract, short, ShortMemoryStream, ShortBitMemoryStream> where TContract : new()
    {
        /// <summary>
        /// DeserializerBase
        /// </summary>
        protected DeserializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DeserializerBase<TContract>> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }
    }
}

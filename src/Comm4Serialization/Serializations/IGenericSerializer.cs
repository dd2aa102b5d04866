using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 通用序列化器：契约各项序列化时所用的设置
    /// </summary>
    public interface IGenericSerializer
    {
        /// <summary>
        /// 字符编码
        /// </summary>
        Encoding Encoding { get; }

        /// <summary>
        /// 字符串的填充字符
        /// </summary>
        char PaddingChar { get; }

        /// <summary>
        /// 时间格式
        /// </summary>
        string DateTimeFormat { get; }
    }
}

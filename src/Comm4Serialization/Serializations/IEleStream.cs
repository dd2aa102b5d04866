using System.IO;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器基类所需的元素流操作
    /// </summary>
    public interface IEleStream<TEle, TBitStream>
    {
        /// <summary>
        /// 写入多个元素
        /// </summary>
        void Write(TEle[] buffer, int offset, int count);

        /// <summary>
        /// 按位写入
        /// </summary>
        void Write(Action<TBitStream> writeBits);

        /// <summary>
        /// 读取多个元素
        /// </summary>
        int Read(TEle[] buffer, int offset, int count);

        /// <summary>
        /// 按位读取
        /// </summary>
        void Read(Action<TBitStream> readBits);

        /// <summary>
        /// 定位
        /// </summary>
        long Seek(long offset, SeekOrigin origin);

        /// <summary>
        /// 流中全部的元素
        /// </summary>
        TEle[] ToArray();
    }
}

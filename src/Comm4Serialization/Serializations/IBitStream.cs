namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器基类所需的位流操作
    /// </summary>
    public interface IBitStream
    {
        /// <summary>
        /// 当前位置，按位计
        /// </summary>
        long Position { get; set; }
    }
}

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 按位存取的契约项
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ItemByBitAttribute : Attribute
    {
        /// <summary>
        /// 自位块起始偏移offset位，占bitCount位
        /// </summary>
        protected ItemByBitAttribute(int offset, int bitCount)
        {
            Offset = offset;
            DataSize = bitCount;
        }

        /// <summary>
        /// 自位块起始的位偏移
        /// </summary>
        public int Offset { get; }

        /// <summary>
        /// 所占位数
        /// </summary>
        public int DataSize { get; }
    }
}

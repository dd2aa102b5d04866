namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 按整元素(字)存取的契约项
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ItemByEleAttribute : Attribute
    {
        /// <summary>
        /// 元素个数待子类设定
        /// </summary>
        protected ItemByEleAttribute()
        {
        }

        /// <summary>
        /// 占eleCount个元素
        /// </summary>
        protected ItemByEleAttribute(int eleCount)
        {
            DataSize = eleCount;
        }

        /// <summary>
        /// 所占元素个数
        /// </summary>
        public int DataSize { get; protected set; }
    }
}

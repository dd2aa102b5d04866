namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 动态数据块中一项的定义
    /// </summary>
    public class DynamicDatumDefine
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型：string、short、ushort、int、uint、long、ulong、float、bool、DateTime
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 字数，用于string
        /// </summary>
        public int Count { get; set; }
    }
}

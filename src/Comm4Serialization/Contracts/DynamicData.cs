namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 动态数据：按数据块定义逐项存取的值
    /// </summary>
    public class DynamicData
    {
        /// <summary>
        /// 数据块名称
        /// </summary>
        public string BlockName { get; set; }

        /// <summary>
        /// 数据块定义，按顺序
        /// </summary>
        public List<DynamicDatumDefine> listBlockDefines { get; set; } = new List<DynamicDatumDefine>();

        /// <summary>
        /// 各项的值，按名称
        /// </summary>
        public Dictionary<string, object> dicBlockValues { get; set; } = new Dictionary<string, object>();
    }
}

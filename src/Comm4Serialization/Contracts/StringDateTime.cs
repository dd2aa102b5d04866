namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 按格式化文本存取的时间
    /// </summary>
    public class StringDateTime
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Value { get; set; }
    }
}

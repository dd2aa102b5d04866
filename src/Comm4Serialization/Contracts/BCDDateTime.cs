namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 按BCD存取的时间，占3个字
    /// </summary>
    public class BCDDateTime
    {
        /// <summary>
        /// 时间，全0时为null
        /// </summary>
        public DateTime? Value { get; set; }
    }
}

namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 按BCD存取的时间，带星期，占4个字
    /// </summary>
    public class BCDDateTimeWithWeek
    {
        /// <summary>
        /// 时间，全0时为null
        /// </summary>
        public DateTime? Value { get; set; }
    }
}

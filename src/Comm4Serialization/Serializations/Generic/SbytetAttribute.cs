namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// byte by bit
    /// </summary>
    public class SbytetAttribute : IntegerByBitAttribute
    {
        /// <summary>
        /// byte by bit
        /// </summary>
        /// <param name="offset"></param>
        public SbytetAttribute(int offset) : base(offset, 8)
        {
        }
    }
}

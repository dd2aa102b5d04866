namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// byte by bit
    /// </summary>
    public class ByteAttribute : UIntegerByBitAttribute
    {
        /// <param name="offset"></param>
        public ByteAttribute(int offset) : base(offset, 8)
        {
        }
    }
}

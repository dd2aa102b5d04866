/*
 * Marks a boolean property stored as a single bit of a packed bit stream. It reads the bit back as
 * one bool and writes it as a one-element bool array.
 */
using Garretor.Comm.Contracts;
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 以位方式的布尔类型数据
    /// </summary>
    public class BooleanInBitAttribute : ItemInBitAttribute, ISerializerItemInBit<short, ShortBitMemoryStream>
    {
        /// <summary>
        /// The width passed to the base is fixed at 1, so the caller only chooses the bit offset.
        /// </summary>
        public BooleanInBitAttribute(int offset) : base(offset, 1)
        {
        }
        public override ItemType ItemType => ItemType.Boolean;

        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, System.Type contractType, System.Type propertyType, string propertyName)
        {
            return  srcBitMemoryStream.ReadBool();
        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, System.Type contractType, string propertyName)
        {
            tagBitMemoryStream.WriteBools(new bool[] { (bool)itemValue });
        }
    }
}

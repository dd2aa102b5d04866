/*
 * Marks an unsigned integer packed into a bit field of the given width. Widths up to 8 bits map to
 * Byte and wider ones to UInt16. Each direction throws when the property or value has another
 * type.
 */
using Garretor.Comm.Contracts;
using System;
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 以位表述的无符号整数
    /// </summary>
    public class UIntegerInBitAttribute : ItemInBitAttribute, ISerializerItemInBit<short, ShortBitMemoryStream>
    {
        public UIntegerInBitAttribute(int offset, int bitCount) : base(offset, bitCount)
        { }

        public override ItemType ItemType => ItemType.UInteger;

        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, System.Type contractType, System.Type propertyType, string propertyName)
        {
            // The field is read before the type is checked, so the stream read still happens when
            // the call then throws.
            var value = srcBitMemoryStream.ReadInteger(DataSize);
            if (DataSize <= 8)
            {
                if (propertyType != typeof(Byte)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Byte).Name + "类型");
                return (Byte)value;
            }

            if (propertyType != typeof(UInt16)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt16).Name + "类型");
            return (UInt16)value;


        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, System.Type contractType, string propertyName)
        {

            // Unlike the signed variant, the value is written without any offset, because an
            // unsigned field has no sign bit to encode.
            if (DataSize <= 8)
            {
                if (itemValue.GetType() != typeof(Byte)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Byte).Name + "类型");
                tagBitMemoryStream.WriteInteger(DataSize, (Byte)itemValue);
            }
            else
            {
                if (itemValue.GetType() != typeof(UInt16)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt16).Name + "类型");
                tagBitMemoryStream.WriteInteger(DataSize, (UInt16)itemValue);
            }
        }
    }
}

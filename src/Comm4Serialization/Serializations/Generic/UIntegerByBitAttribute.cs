/*
 * Reads and writes an unsigned integer packed into DataSize bits of a short bit stream. Widths up
 * to 8 bits pair with a Byte property and wider ones with UInt16, and any other declared or boxed
 * type throws with the contract and property name.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>bit位内的无符号int整数，支持8Bit以内的uint8类型，支持9Bit以上的uint16类型</summary>
    public class UIntegerByBitAttribute : ItemByBitAttribute, ISerializerItemByBit<short, ShortBitMemoryStream>
    {
        /// <summary>Bit位内的无符号整数</summary>
        public UIntegerByBitAttribute(int offset, int bitCount) : base(offset, bitCount)
        {
        }
        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        {
            int data = srcBitMemoryStream.ReadInteger(DataSize);

            if (DataSize <= 8)
            {
                if (propertyType != typeof(Byte))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Byte).Name + "类型");
                // The int from ReadInteger is narrowed by a cast, which in the default unchecked
                // context keeps its low 8 bits.
                return (Byte)data;
            }
            else
            {
                if (propertyType != typeof(UInt16))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt16).Name + "类型");
                // Same narrowing, keeping the low 16 bits; with 12 bits, raw 0xABC comes back as
                // 2748.
                return (UInt16)data;
            }
        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        {
            if (DataSize <= 8)
            {
                if (itemValue.GetType() != typeof(Byte))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Byte).Name + "类型");
                tagBitMemoryStream.WriteInteger(DataSize, (Byte)itemValue);
            }
            else
            {
                if (itemValue.GetType() != typeof(UInt16))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt16).Name + "类型");
                // No sign conversion is needed when writing, so the value goes to WriteInteger as
                // it is.
                tagBitMemoryStream.WriteInteger(DataSize, (UInt16)itemValue);
            }
        }
    }
}

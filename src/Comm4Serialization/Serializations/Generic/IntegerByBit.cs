/*
 * Reads and writes a signed integer packed into DataSize bits of a short bit stream, converting
 * between the raw unsigned bits and two's complement values. Widths up to 8 bits must map to an
 * SByte property and wider ones to Int16; any other declared or boxed type throws with the
 * contract and property name.
 */
using Garretor.Comms.Serializations;
using System;


namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>Bit位内的int类型，支持8Bit以内的int8类型，支持9Bit以上的int16类型</summary>
    public class IntegerByBit : ItemByBitAttribute, ISerializerItemByBit<short, ShortBitMemoryStream>
    {
        /// <summary>Bit位内的int类型</summary>
        public IntegerByBit(int offset, byte bitCount) : base(offset, bitCount)
        {
        }

        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        {

            int data = srcBitMemoryStream.ReadInteger(DataSize);
            if (DataSize <= 8)
            {
                if (propertyType != typeof(SByte))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(SByte).Name + "类型");

                // For narrow fields, a raw value above the largest positive number is shifted down
                // by 2^DataSize; e.g. with 4 bits, raw 14 exceeds 7 and becomes 14 - 16 = -2.
                if ((SByte)data > Math.Pow(2, DataSize - 1) - 1)
                {
                    return (SByte)((SByte)data - Math.Pow(2, DataSize));
                }
                else
                {
                    return (SByte)data;
                }
            }
            else
            {
                if (propertyType != typeof(Int16))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int16).Name + "类型");
                // Sign-extends by shifting the field's top bit up to bit 31 and
                // arithmetic-shifting back; with 12 bits, raw 0xFFF becomes -1.
                return (Int16)(data << (32 - DataSize) >> (32 - DataSize));
            }
        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        {
            if (DataSize <= 8)
            {
                if (itemValue.GetType() != typeof(SByte))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(SByte).Name + "类型");

                // Negative values are first turned into their unsigned bit pattern, e.g. -2 in 4
                // bits becomes 16 - 2 = 14.
                if ((SByte)itemValue < 0)
                    tagBitMemoryStream.WriteInteger(DataSize, (Byte)(Math.Pow(2, DataSize) + (SByte)itemValue));
                else
                    tagBitMemoryStream.WriteInteger(DataSize, (SByte)itemValue);
            }
            else
            {
                if (itemValue.GetType() != typeof(Int16))
                    throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int16).Name + "类型");
                tagBitMemoryStream.WriteInteger(DataSize, (Int16)itemValue);
            }
        }
    }
}

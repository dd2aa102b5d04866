/*
 * Marks a signed integer packed into a bit field, using two's complement within the field width.
 * Widths up to 8 bits map to SByte and wider ones to Int16. Both directions throw an exception
 * naming the contract and property when the CLR type differs.
 */
using Garretor.Comm.Contracts;
using System;
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 1~8之间有符号整型数据
    /// </summary>
    public class IntegerInBitAttribute : ItemInBitAttribute, ISerializerItemInBit<short, ShortBitMemoryStream>
    {
        public IntegerInBitAttribute(int offset, byte bitCount) : base(offset, bitCount)
        {
        }

        public override ItemType ItemType => ItemType.Integer;

        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, System.Type contractType, System.Type propertyType, string propertyName)
        {
            var value = srcBitMemoryStream.ReadInteger(DataSize);

            if(DataSize <= 8)
            {
                if (propertyType != typeof(SByte)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(SByte).Name + "类型");

                // A raw value above the field's largest positive value has its sign bit set, so
                // 2^DataSize is subtracted: with 4 bits, raw 13 exceeds 7 and yields 13 - 16 = -3.
                if ((SByte)value > Math.Pow(2, (DataSize - 1)) - 1)
                {
                    return (SByte)((SByte)(value) - Math.Pow(2, DataSize));
                }
                else
                {
                    return (SByte)value;
                }
            }

            // Fields wider than 8 bits are cast straight to Int16, with no sign adjustment for the
            // field width.
            if (propertyType != typeof(Int16)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int16).Name + "类型");
            return (Int16)value;
        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, System.Type contractType, string propertyName)
        {
            if (DataSize <= 8)
            {
                if (itemValue.GetType() != typeof(SByte)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(SByte).Name + "类型");
                if ((SByte)itemValue >= 0)
                {
                    tagBitMemoryStream.WriteInteger(DataSize, (SByte)itemValue);
                }
                else
                {
                    // Negative values are stored as 2^DataSize plus the value, which is the
                    // inverse of the read path: -3 in 4 bits is written as 16 - 3 = 13.
                    tagBitMemoryStream.WriteInteger(DataSize, (Byte)(Math.Pow(2, DataSize) + (SByte)itemValue));
                }
            }
            else
            {
                if (itemValue.GetType() != typeof(Int16)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int16).Name + "类型");
                tagBitMemoryStream.WriteInteger(DataSize, (Int16)itemValue);
            }
        }
    }
}

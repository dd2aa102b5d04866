/*
 * Reads and writes signed integers that occupy DataSize bits inside a bit stream, converting
 * between two's-complement bit fields and sbyte or short values. Fields of 8 bits or fewer must
 * map to an sbyte or an sbyte-based enum. Wider fields must map to a short or a short-based enum.
 * Any other property type throws an exception naming the contract and property.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// byte by bit
    /// </summary>
    public class IntegerByBitAttribute : ItemByBitAttribute, ISerializerItemByBit<short, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        ///  byte by bit
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="bitCount"></param>
        public IntegerByBitAttribute(int offset, byte bitCount) : base(offset, bitCount)
        {
        }

        public object Deserializer(System.IO.ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        {
            // The raw field comes back without a sign. The width test below then picks sbyte or
            // short handling.
            var data = srcBitMemoryStream.ReadInteger(DataSize);
            if (DataSize <= 8)
            {
                if (propertyType.IsEnum)
                {
                    if (propertyType.GetEnumUnderlyingType() != typeof(sbyte)) throw new Exception($"{contractType.Name}.{propertyName},此枚举的基础类型只能使用{typeof(sbyte).Name}类型");
                }
                else
                {
                    if (propertyType != typeof(sbyte)) throw new Exception($"{contractType.Name}.{propertyName},只能使用{typeof(sbyte).Name}类型");
                }
                // A value above 2^(n-1)-1 has its top bit set and stands for a negative number.
                // With 4 bits, raw 13 (1101) exceeds 7, so 13 - 16 = -3 is returned.
                if ((sbyte)data > Math.Pow(2, DataSize - 1) - 1)//补码负数
                {
                    return IntegerConverter.Convert((sbyte)((sbyte)data - Math.Pow(2, DataSize)), propertyType);
                }
                else
                {
                    return IntegerConverter.Convert((sbyte)data, propertyType);
                }
            }
            else
            {
                if (propertyType.IsEnum)
                {
                    if (propertyType.GetEnumUnderlyingType() != typeof(short)) throw new Exception($"{contractType.Name}.{propertyName},此枚举的基础类型只能使用{typeof(short).Name}类型");
                }
                else
                {
                    if (propertyType != typeof(short)) throw new Exception($"{contractType.Name}.{propertyName},只能使用{typeof(short).Name}类型");
                }
                // Shifting the field to the top of a 32-bit int and back copies its highest bit
                // downward. With 12 bits, raw 0xFFF becomes -1, while 0x7FF stays 2047.
                return IntegerConverter.Convert((short)(data << (32 - DataSize) >> (32 - DataSize)), propertyType);
            }
        }

        public void Serializer(object itemValue, System.IO.ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        {
            if (DataSize <= 8)
            {
                if (itemValue.GetType().IsEnum)
                {
                    if (itemValue.GetType().GetEnumUnderlyingType() != typeof(sbyte)) throw new Exception($"{contractType.Name}.{propertyName},此枚举的基础类型只能使用{typeof(sbyte).Name}类型");
                }
                else
                {
                    if (itemValue.GetType() != typeof(sbyte)) throw new Exception($"{contractType.Name}.{propertyName},只能使用{typeof(sbyte).Name}类型");
                }

                if ((sbyte)itemValue < 0)//补码负数
                {
                    // A negative value is stored as 2^n plus the value. In 4 bits, -3 becomes 16 -
                    // 3 = 13, bit pattern 1101, which the reader maps back to -3.
                    tagBitMemoryStream.WriteInteger(DataSize, (byte)(Math.Pow(2, DataSize) + (sbyte)itemValue));
                }
                else
                {
                    // Non-negative values are written as they are; they must fit in DataSize bits
                    // to read back unchanged.
                    tagBitMemoryStream.WriteInteger(DataSize, (sbyte)itemValue);
                }
            }
            else
            {
                if (itemValue.GetType().IsEnum)
                {
                    if (itemValue.GetType().GetEnumUnderlyingType() != typeof(short)) throw new Exception($"{contractType.Name}.{propertyName},此枚举的基础类型只能使用{typeof(short).Name}类型");
                }
                else
                {
                    if (itemValue.GetType() != typeof(short)) throw new Exception($"{contractType.Name}.{propertyName},只能使用{typeof(short).Name}类型");
                }

                // Wider fields pass the short without the 2^n adjustment used for 8 bits or fewer.
                tagBitMemoryStream.WriteInteger(DataSize, (short)itemValue);
            }
        }
    }
}

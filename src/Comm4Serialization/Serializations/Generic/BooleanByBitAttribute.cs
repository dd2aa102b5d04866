using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// byte by bit 字节内 位级别的bool解析器
    /// </summary>
    public class BooleanByBitAttribute : ItemByBitAttribute, ISerializerItemByBit<short, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        /// 位级别解析构造函数
        /// </summary>
        /// <param name="offset"></param>
        public BooleanByBitAttribute(int offset) : base(offset, 1)
        {
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="srcBitMemoryStream"></param>
        /// <param name="contractType"></param>
        /// <param name="propertyType"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object Deserializer(System.IO.ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        {
            // Reads exactly one bit, matching the bit count of 1 given to the base constructor.
            return srcBitMemoryStream.ReadBool();
        }

        /// <summary>
        /// itemValue must be a boxed bool; unboxing throws for null or any other type.
        /// </summary>
        public void Serializer(object itemValue, System.IO.ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        {
            tagBitMemoryStream.WriteBools((bool)itemValue);
        }
    }
}

/*
 * Maps one bool property onto a single bit at a given offset in a short bit stream, reading it
 * through ReadBool and writing it through WriteBools.
 */
using System;



namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>Bit位内的bool类型</summary>
    public class BooleanByBit : ItemByBitAttribute, ISerializerItemByBit<short, ShortBitMemoryStream>
    {
        /// <summary>Bit位内的bool类型</summary>
        public BooleanByBit(int offset) : base(offset, 1)
        {
        }

        public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        {
            return srcBitMemoryStream.ReadBool();
        }

        public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        {
            // Wraps the value in a one-element array for WriteBools; a boxed value that is not a
            // bool throws on the cast.
            tagBitMemoryStream.WriteBools(new bool[] { (bool)itemValue });
        }
    }
}

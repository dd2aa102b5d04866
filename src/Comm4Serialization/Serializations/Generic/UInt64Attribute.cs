/*
 * Maps an unsigned 64-bit integer to four short elements and back.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// UInt64解析器
    /// </summary>
    public class UInt64Attribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// UInt64Attribute
        /// </summary>
        public UInt64Attribute() : base(eleCount: 4)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // The four elements are joined into one ulong, and IntegerConverter turns it into the
            // property's type.
            return IntegerConverter.Convert(data.ToUInt64s()[0], propertyType);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Convert.ToUInt64 throws OverflowException for negative input. All four resulting
            // shorts are written.
            var data = Convert.ToUInt64(itemValue).ToShorts();
            tagStream.Write(data, 0, data.Length);
        }
    }
}

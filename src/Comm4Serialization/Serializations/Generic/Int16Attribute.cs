/*
 * Maps a 16-bit integer property to a single short element, converting to the property's own type
 * on read.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// Int16解析器
    /// </summary>
    public class Int16Attribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// Int16Attribute
        /// </summary>
        public Int16Attribute() : base(eleCount: 1)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // The raw element is handed to IntegerConverter with the property type, which decides
            // the final type of the returned object.
            return IntegerConverter.Convert(data[0], propertyType);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Convert.ToInt16 accepts any convertible value but throws OverflowException outside
            // -32768 to 32767.
            tagStream.Write(Convert.ToInt16(itemValue));
        }
    }
}

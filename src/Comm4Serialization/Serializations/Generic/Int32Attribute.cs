/*
 * Maps a 32-bit integer property to two short elements and back.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// Int32解析器
    /// </summary>
    public class Int32Attribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// Int32Attribute
        /// </summary>
        public Int32Attribute() : base(eleCount: 2)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // The two elements are combined into one int before IntegerConverter turns it into the
            // property's type.
            return IntegerConverter.Convert(data.ToInt32s()[0], propertyType);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Convert.ToInt32 widens or narrows the boxed value, throwing OverflowException
            // outside the int range. The resulting shorts are written in the order ToShorts
            // returns them.
            var data = Convert.ToInt32(itemValue).ToShorts();
            tagStream.Write(data, 0, data.Length);
        }
    }
}

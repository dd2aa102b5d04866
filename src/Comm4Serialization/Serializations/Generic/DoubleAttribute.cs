/*
 * Maps a double property to four short elements, which together hold its 64 bits, and back.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// Double解析器
    /// </summary>
    public class DoubleAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// DoubleAttribute
        /// </summary>
        public DoubleAttribute() : base(eleCount: 4)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // The four elements decode to one double, and the first entry of the converted array
            // is the value.
            return data.ToDoubles()[0];
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // The cast requires the property value to be a boxed double. All resulting elements
            // are written.
            var data = ((double)itemValue).ToShorts();
            tagStream.Write(data, 0, data.Length);
        }
    }
}

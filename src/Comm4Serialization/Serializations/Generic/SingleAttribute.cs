/*
 * Stores a float property as two 16-bit words. The constructor reserves two elements. Reading
 * keeps the first float that ToSingles builds from the words, and writing emits every word
 * ToShorts produces for the value.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// Single解析器
    /// </summary>
    public class SingleAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// SingleAttribute
        /// </summary>
        public SingleAttribute() : base(eleCount: 2)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            return data.ToSingles()[0];
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            var data = ((float)itemValue).ToShorts();
            // Writing uses data.Length rather than DataSize, so the count comes entirely from
            // ToShorts.
            tagStream.Write(data, 0, data.Length);
        }
    }
}

/*
 * Stores an Int64 property across several short words, 3 by default, converting through the
 * ToShorts and ToInt64s extensions.
 */
using Garretor.Comms.Serializations;
using System;
using System.Linq;
namespace Garretor.Comms.Serializations.Generic
{
    #region Int64
    /// <summary>以多个W存储的Int64</summary>
    public class IntegerByWord : ItemByEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {

        /// <summary>以多个W存储的Int64</summary>
        public IntegerByWord(int wordCount = 3) : base(wordCount)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            if (propertyType != typeof(Int64))
                throw new Exception($"{contractType.Name}.{contractType},只能使用{typeof(Int64).Name}类型");

            // Reading accepts only a width of 3 words, whatever was passed to the constructor, and
            // the property must be exactly Int64.
            if (DataSize != 3)
                throw new Exception($"{contractType.Name}.{contractType},目前只支持3个W");

            // Only the first Int64 produced from the words is returned.
            return data.ToInt64s().First();
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            if (itemValue.GetType() != typeof(Int64))
                throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int64).Name + "类型");

            var data = ((long)itemValue).ToShorts();
            // Writes only the first DataSize shorts returned by ToShorts; unlike reading, no width
            // check is made here.
            tagStream.Write(data, 0, DataSize);
        }
    }
    #endregion
}

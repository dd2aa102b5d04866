/*
 * Stores a UInt64 property across several short words, 3 by default, following the signed word
 * layout but converting through ToShorts and ToUInt64s.
 */
using System;
using System.Linq;

namespace Garretor.Comms.Serializations.Generic
{
    #region UInt64
    /// <summary>以多个W存储的UInt64</summary>
    public class UIntegerByWord : ItemByEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {

        /// <summary>以多个W存储的UInt64</summary>
        public UIntegerByWord(int wordCount = 3) : base(wordCount)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            if (propertyType != typeof(UInt64))
                throw new Exception($"{contractType.Name}.{contractType},只能使用{typeof(UInt64).Name}类型");

            // Only 3-word layouts can be read; any other constructor width throws here, even
            // though writing accepts it.
            if (DataSize != 3)
                throw new Exception($"{contractType.Name}.{contractType},目前只支持3个W");

            return data.ToUInt64s().First();
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            if (itemValue.GetType() != typeof(UInt64))
                throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt64).Name + "类型");

            var data = ((UInt64)itemValue).ToShorts();
            // Copies the first DataSize shorts of the converted value into the stream.
            tagStream.Write(data, 0, DataSize);
        }
    }
    #endregion
}

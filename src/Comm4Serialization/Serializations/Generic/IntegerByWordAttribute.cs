/*
 * Packs a long, or an enum whose underlying type is long, into a fixed number of 16-bit words,
 * three by default. Both directions throw on any other type. Reading also throws unless the word
 * count is three, then turns the words into a long and passes it to IntegerConverter, which yields
 * the enum member when one is needed.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// IntegerByWordAttribute
    /// </summary>
    public class IntegerByWordAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        /// IntegerByWord
        /// </summary>
        /// <param name="wordCount"></param>
        public IntegerByWordAttribute(int wordCount = 3) : base(wordCount)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            if (propertyType.IsEnum)
            {
                if (propertyType.GetEnumUnderlyingType() != typeof(long)) throw new Exception($"{contractType.Name}.{contractType},此枚举的基础类型只能使用{typeof(long).Name}类型");
            }
            else
            {
                if (propertyType != typeof(long)) throw new Exception($"{contractType.Name}.{contractType},只能使用{typeof(long).Name}类型");
            }
            // DataSize is the word count given to the constructor; only reading enforces three.
            if (DataSize != 3)
            {
                throw new Exception($"{contractType.Name}.{contractType},目前只支持3个W");
            }
            // ToInt64s turns the words into longs, and only the first one is used.
            return IntegerConverter.Convert(data.ToInt64s()[0], propertyType);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            if (itemValue.GetType().IsEnum)
            {
                if (itemValue.GetType().GetEnumUnderlyingType() != typeof(long)) throw new Exception($"{contractType.Name}.{propertyName},此枚举的基础类型只能使用{typeof(long).Name}类型");
            }
            else
            {
                if (itemValue.GetType() != typeof(long)) throw new Exception($"{contractType.Name}.{propertyName},只能使用{typeof(long).Name}类型");
            }
            // A boxed enum whose underlying type is long can be unboxed straight to long, so both
            // accepted cases reach this cast.
            var data = ((long)itemValue).ToShorts();
            // Only the first DataSize words from ToShorts are written, matching the count reserved
            // by the constructor.
            tagStream.Write(data, 0, DataSize);
        }
    }
}

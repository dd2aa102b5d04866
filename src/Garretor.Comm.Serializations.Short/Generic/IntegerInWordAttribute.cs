/*
 * Marks a signed 64-bit property stored across several words, three by default. Reading requires
 * an Int64 property and a width of exactly three words, then takes the first Int64 built from the
 * word array. Writing splits the value into shorts and emits the first DataSize of them.
 */
using Garretor.Comm.Contracts;
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 1个或多个字的有符号整数
    /// </summary>
    public class IntegerInWordAttribute : ItemInEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {
        public IntegerInWordAttribute(int wordCount =3) : base(wordCount)    { }
        public override ItemType ItemType => ItemType.IntegerInW;

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, System.Type contractType, System.Type propertyType)
        {
            if (propertyType != typeof(Int64)) throw new Exception($"{contractType.Name}.{contractType},只能使用{ typeof(Int64).Name }类型");
            if (DataSize != 3)
            {
                throw new Exception($"{contractType.Name}.{contractType},目前只支持3个W");
            }
            return data.ToInt64s()[0];
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, System.Type contractType, string propertyName)
        {
            if (itemValue.GetType() != typeof(Int64)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(Int64).Name + "类型");

            var data = ((Int64)itemValue).ToShorts();

            // The word count set in the constructor decides how many of the split shorts reach the
            // stream.
            tagStream.Write(data, 0, DataSize);
        }
    }
}

/*
 * Marks an unsigned 64-bit property stored across several words, three by default. Reading
 * requires a UInt64 property and exactly three words, and returns the first UInt64 built from the
 * word array. Writing splits the value into shorts and emits the first DataSize of them.
 */
using Garretor.Comm.Contracts;
using System;
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 1个或多个字的无符号整数
    /// </summary>
    public class UIntegerInWordAttribute : ItemInEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {
        public UIntegerInWordAttribute(int wordCount = 3) : base(wordCount) { }
        public override ItemType ItemType => ItemType.UIntegerInW;

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, System.Type contractType, System.Type propertyType)
        {
            if (propertyType != typeof(UInt64)) throw new Exception($"{contractType.Name}.{contractType},只能使用{ typeof(UInt64).Name }类型");
            // Reading rejects any other word count, even though the constructor accepts one and
            // the serializer writes that many words.
            if (DataSize != 3)
            {
                throw new Exception($"{contractType.Name}.{contractType},目前只支持3个W");
            }
            return data.ToUInt64s()[0];
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, System.Type contractType, string propertyName)
        {
            if (itemValue.GetType() != typeof(UInt64)) throw new Exception(contractType.Name + "." + propertyName + ",只能使用" + typeof(UInt64).Name + "类型");

            var data = ((UInt64)itemValue).ToShorts();
            
            tagStream.Write(data,0,DataSize);
        }
    }
}

/*
 * Marks a boolean property that takes up one whole word, encoded as 1 for true and 0 for false.
 */
using Garretor.Comm.Contracts;
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 以字为单位的布尔类型数据
    /// </summary>
    public class BooleanInWordAttribute : ItemInEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {
        public BooleanInWordAttribute() : base(1)
        {
        }
        public override ItemType ItemType => ItemType.BooleanInW;

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, System.Type contractType, System.Type propertyType)
        {
            // Only a word exactly equal to 1 reads as true; any other value, such as 2 or -1,
            // reads as false.
            return data[0] == 1;
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, System.Type contractType, string propertyName)
        {
            tagStream.Write(((bool)itemValue) ? (short)1 : (short)0);
        }
    }
}

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 按整元素存取的契约项的读写
    /// </summary>
    public interface ISerializerItemInEle<TEle, TStream, TBitStream>
    {
        /// <summary>
        /// 由该项的元素解析出属性值
        /// </summary>
        object Deserializer(IGenericSerializer genericSerializer, TEle[] data, Type contractType, Type propertyType);

        /// <summary>
        /// 将属性值写入流
        /// </summary>
        void Serializer(IGenericSerializer genericSerializer, object itemValue, TStream tagStream, Type contractType, string propertyName);
    }
}

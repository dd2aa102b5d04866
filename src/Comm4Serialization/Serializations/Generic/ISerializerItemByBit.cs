namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 按位存取的契约项的读写
    /// </summary>
    public interface ISerializerItemByBit<TEle, TBitStream>
    {
        /// <summary>
        /// 自位流当前位置解析出属性值
        /// </summary>
        object Deserializer(TBitStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName);

        /// <summary>
        /// 将属性值写到位流当前位置
        /// </summary>
        void Serializer(object itemValue, TBitStream tagBitMemoryStream, Type contractType, string propertyName);
    }
}

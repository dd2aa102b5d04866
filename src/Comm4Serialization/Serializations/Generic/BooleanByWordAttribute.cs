/*
 * Maps a bool property onto a single 16-bit word. The base(1) call reserves one element, reading
 * yields true only when that word equals 1, and writing emits 1 or 0.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// Word级别的bool解析器
    /// </summary>
    public class BooleanByWordAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// Word级别的bool解析器
        /// </summary>
        public BooleanByWordAttribute() : base(1)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // Any other word value, such as 2 or -1, reads back as false.
            return data[0] == 1;
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            tagStream.Write(((bool)itemValue) ? (short)1 : (short)0);
        }
    }
}

/*
 * Stores a bool in a whole word, one element of the short array or stream, written as 1 or 0.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>将一个boole以Word整存取</summary>
    public class BooleanByWord : ItemByEleAttribute, ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
    {
        /// <summary>将一个boole以Word整存取</summary>
        public BooleanByWord() : base(1)
        {
        }
        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // Only an element equal to exactly 1 reads as true; 0, 2 or -1 all read as false.
            return data[0] == 1;
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            tagStream.Write(((bool)itemValue) ? (short)1 : (short)0);
        }
    }
}

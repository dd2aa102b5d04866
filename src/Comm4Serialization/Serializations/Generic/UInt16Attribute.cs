/*
 * Maps an unsigned 16-bit integer to one short element by reinterpreting its bits, and back.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// UInt16解析器
    /// </summary>
    public class Uint16Attribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// Uint16Attribute
        /// </summary>
        public Uint16Attribute() : base(eleCount: 1)
        {
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            // Casting to ushort reads the bits as unsigned: element -1 becomes 65535, and -32768
            // becomes 32768.
            return IntegerConverter.Convert((ushort)data[0], propertyType);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Convert.ToUInt16 rejects values outside 0 to 65535 with OverflowException. The short
            // cast then keeps the bit pattern, storing 65535 as the bits of -1.
            tagStream.Write((short)Convert.ToUInt16(itemValue));
        }
    }
}

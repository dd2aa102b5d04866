/*
 * Maps a string to a fixed number of short elements given as wordCount. Encoding and padding
 * character come from the attribute when set and from the calling serializer otherwise.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// string解析器
    /// </summary>
    public class StringAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        /// StringAttribute
        /// </summary>
        /// <param name="wordCount"></param>
        public StringAttribute(int wordCount, string encodingName = null, char paddingChar = '\0') : base(wordCount)
        {
            if (encodingName != null) this.Encoding = Encoding.GetEncoding(encodingName);
            // A padding character of '\0' leaves PaddingChar null. So '\0' here means "use the
            // serializer's padding character", not "pad with '\0'".
            if(paddingChar != '\0') this.PaddingChar = paddingChar;
        }

        public Encoding Encoding { get; set; }
        public char? PaddingChar { get; set; }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            var encoding = this.Encoding ?? genericSerializer.Encoding;
            // Each fallback is resolved separately, so an attribute may override only the encoding
            // or only the padding.
            var paddingChar = this.PaddingChar ?? genericSerializer.PaddingChar;
            return data.GetString(encoding, true, paddingChar);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            var encoding = this.Encoding ?? genericSerializer.Encoding;
            var paddingChar = this.PaddingChar ?? genericSerializer.PaddingChar;
            // DataSize is passed so the encoded string is sized to the element count given as
            // wordCount, keeping the stream layout fixed.
            var data = ((string)itemValue).GetShorts(encoding, paddingChar, DataSize);
            tagStream.Write(data, 0, data.Length);
        }
    }
}

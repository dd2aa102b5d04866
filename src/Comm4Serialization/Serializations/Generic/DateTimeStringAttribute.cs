/*
 * Stores a DateTime as text, formatted with a date-time pattern and encoded into short elements,
 * and parses it back. The format and encoding may be fixed on the attribute. Whichever is left
 * null is taken from the calling IGenericSerializer on each call, so one attribute can follow
 * serializers with different defaults.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// DateTimeStringAttribute
    /// </summary>
    public class DateTimeStringAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {
        /// <summary>
        /// Null unless an encoding name was given to a constructor; null means the serializer's
        /// Encoding is used.
        /// </summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// DateTimeFormat
        /// </summary>
        public string DateTimeFormat { get; set; }

        /// <summary>
        /// DateTimeStringAttribute
        /// </summary>
        /// <param name="eleCount"></param>
        /// <param name="dateTimeFormat"></param>
        public DateTimeStringAttribute(int eleCount = 7, string dateTimeFormat = null, string encodingName = null) : base(eleCount)
        {
            // This constructor takes the element count directly (7 by default) and may leave
            // DateTimeFormat null, deferring to the serializer's format.
            Check.RangeMin(nameof(eleCount), eleCount, 0, false);
            this.DateTimeFormat = dateTimeFormat;
            if (encodingName != null) this.Encoding = Encoding.GetEncoding(encodingName);
        }

        public DateTimeStringAttribute(string dateTimeFormat,string encodingName = null) : base()
        {
            Check.NotNull(dateTimeFormat, nameof(dateTimeFormat));
            this.DateTimeFormat = dateTimeFormat;
            if (encodingName != null) this.Encoding = Encoding.GetEncoding(encodingName);
            // Two characters fit in one element, so the size is half the format length rounded up.
            // "yyyyMMddHHmmss" has 14 characters and needs 7 elements; "yyMMdd HH" has 9 and needs
            // 5.
            DataSize = (int)Math.Ceiling(DateTimeFormat.Length / 2f);
        }

        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Fallbacks are resolved per call rather than stored, so a later change to the
            // serializer's settings still applies.
            var encoding = this.Encoding ?? genericSerializer.Encoding;
            var dateTimeFormat = this.DateTimeFormat ?? genericSerializer.DateTimeFormat;
            tagStream.WriteDateTimeAsString((DateTime)itemValue, encoding, dateTimeFormat);
        }

        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            var encoding = this.Encoding ?? genericSerializer.Encoding;
            var dateTimeFormat = this.DateTimeFormat ?? genericSerializer.DateTimeFormat;
            return new System.IO.ShortMemoryStream(data).ReadDateTimeByString(encoding, dateTimeFormat);
        }
    }
}

/*
 * Maps a DateTime or nullable DateTime property to BCD-coded short elements, optionally followed
 * by a day-of-week field. Serializer writes the date through WriteDateTimeAsBCD using
 * DateTimeFormat. When WithWeek is set, it then appends the day of week as a 4-bit integer through
 * the stream's bit-writer callback. Deserializer reads the elements back through ReadDateTimeByBCD
 * with the same format. DataSize, fixed in the constructor, tells the caller how many elements
 * belong to the property.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// DateTimeBCDAttribute
    /// </summary>
    public class DateTimeBCDAttribute : ItemByEleAttribute, ISerializerItemInEle<short, System.IO.ShortMemoryStream, System.IO.ShortBitMemoryStream>
    {

        /// <summary>
        /// WithWeek
        /// </summary>
        public bool WithWeek { get; }
        /// <summary>
        /// DateTimeFormat
        /// </summary>
        public string DateTimeFormat { get; set; } = "yyMM-ddHH-mmss";

        /// <summary>
        /// DateTimeBCDAttribute
        /// </summary>
        /// <param name="withWeek"></param>
        public DateTimeBCDAttribute(bool withWeek = false, string dateTimeFormat = "yyMM-ddHH-mmss") : base()
        {
            WithWeek = withWeek;
            // Three elements hold the date and time. With the week flag, a fourth element is
            // reserved for the day-of-week bits written after them.
            this.DataSize = withWeek ? 4 : 3;
            DateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// Serializer
        /// </summary>
        /// <param name="genericSerializer"></param>
        /// <param name="itemValue"></param>
        /// <param name="tagStream"></param>
        /// <param name="contractType"></param>
        /// <param name="propertyName"></param>
        public void Serializer(IGenericSerializer genericSerializer, object itemValue, System.IO.ShortMemoryStream tagStream, Type contractType, string propertyName)
        {
            // Both branches fill the same width, so a null value does not shift the offsets of the
            // properties that follow.
            if (itemValue != null)
            {
                var dateTime = (DateTime)itemValue;
                tagStream.WriteDateTimeAsBCD(dateTime, this.DateTimeFormat);
                if (WithWeek)
                {
                    tagStream.Write(bitStream =>
                    {
                        // DayOfWeek runs from 0 for Sunday to 6 for Saturday, so 4 bits are
                        // enough; Friday is written as 5.
                        bitStream.WriteInteger(4, (int)dateTime.DayOfWeek);
                    });
                }
            }
            else
            {
                // A null value is written as three zero elements, plus a zero day-of-week field
                // when WithWeek is set.
                tagStream.Write(new short[3], 0, 3);
                if (WithWeek)
                {
                    tagStream.Write(bitStream =>
                    {
                        bitStream.WriteInteger(4, 0);
                    });
                }
            }
        }

        /// <summary>
        /// Deserializer
        /// </summary>
        /// <param name="genericSerializer"></param>
        /// <param name="data"></param>
        /// <param name="contractType"></param>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
        {
            var dateTime = new ShortMemoryStream(data).ReadDateTimeByBCD(DateTimeFormat);
            // A plain DateTime property gets the unwrapped value; any other property type receives
            // the result of ReadDateTimeByBCD unchanged.
            if (propertyType == typeof(DateTime)) return dateTime.Value;
            return dateTime;
        }
    }
}

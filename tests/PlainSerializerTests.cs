/*
 * Tests the standalone serializers and deserializers for single values, BCD and text times,
 * dynamic data blocks and the empty handshake report, each built with ASCII, a padding character,
 * a time format and a null logger. Most tests serialize a value to 16-bit words, check the exact
 * words and read them back. The dynamic data tests pin the words written for each supported type
 * name, including what is written when a value is missing or the type name is not recognized.
 */
using System.Text;
using Garretor.Comms;
using Garretor.Comms.Contracts;
using Garretor.Comms.Serializations.Serializers;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Garretor.Comm.Serializations.Short.Tests
{
    public class PlainSerializerTests
    {
        /// <summary>
        /// Its three dash-separated four-digit groups line up with the three BCD words in the tests
        /// below.
        /// </summary>
        private const string Format = "yyMM-ddHH-mmss";
        private static readonly Encoding Ascii = Encoding.ASCII;
        private static readonly DateTime Time = new DateTime(2026, 12, 10, 15, 30, 45);

        [Fact]
        public void Int16_RoundTrips()
        {
            var words = new Int16Serializer(Ascii, ' ', Format, NullLogger<Int16Serializer>.Instance).Serialize(-2);
            Assert.Equal(new short[] { -2 }, words);
            Assert.Equal(-2, new Int16Deserializer(Ascii, ' ', Format, NullLogger<Int16Deserializer>.Instance).Deserialize(words));
        }

        [Fact]
        public void UInt16_RoundTrips()
        {
            var words = new UInt16Serializer(Ascii, ' ', Format, NullLogger<UInt16Serializer>.Instance).Serialize(65535);
            // 65535 has all 16 bits set, so as a signed word it is -1.
            Assert.Equal(new short[] { -1 }, words);
            Assert.Equal(65535, new UInt16Deserializer(Ascii, ' ', Format, NullLogger<UInt16Deserializer>.Instance).Deserialize(words));
        }

        [Fact]
        public void Int32_IsTwoWordsLowWordFirst()
        {
            var words = new Int32Serializer(Ascii, ' ', Format, NullLogger<Int32Serializer>.Instance).Serialize(-123456789);
            // Low word first: -123456789 is 0xF8A432EB.
            Assert.Equal(new short[] { 0x32EB, unchecked((short)0xF8A4) }, words);
            Assert.Equal(-123456789, new Int32Deserializer(Ascii, ' ', Format, NullLogger<Int32Deserializer>.Instance).Deserialize(words));
        }

        [Fact]
        public void BCDDateTime_IsThreeWordsOfHexDigits()
        {
            var words = new BCDDateTimeSerializer(Ascii, ' ', Format, NullLogger<BCDDateTimeSerializer>.Instance).Serialize(new BCDDateTime { Value = Time });
            // Read as hex, the words repeat the groups of Format filled from Time: yyMM, ddHH and
            // mmss.
            Assert.Equal(new short[] { 0x2612, 0x1015, 0x3045 }, words);
            Assert.Equal(Time, new BCDDateTimeDeserializer(Ascii, ' ', Format, NullLogger<BCDDateTimeDeserializer>.Instance).Deserialize(words).Value);
        }

        [Fact]
        public void BCDDateTime_NullIsZeroWords()
        {
            var words = new BCDDateTimeSerializer(Ascii, ' ', Format, NullLogger<BCDDateTimeSerializer>.Instance).Serialize(new BCDDateTime());
            // A null Value becomes three zero words, and all-zero words read back as null rather
            // than as a time.
            Assert.Equal(new short[3], words);
            Assert.Null(new BCDDateTimeDeserializer(Ascii, ' ', Format, NullLogger<BCDDateTimeDeserializer>.Instance).Deserialize(words).Value);
        }

        [Fact]
        public void BCDDateTimeWithWeek_AddsDayOfWeekWord()
        {
            var words = new BCDDateTimeWithWeekSerializer(Ascii, ' ', Format, NullLogger<BCDDateTimeWithWeekSerializer>.Instance).Serialize(new BCDDateTimeWithWeek { Value = Time });
            // The week variant appends the day of week as a fourth word.
            Assert.Equal(new short[] { 0x2612, 0x1015, 0x3045, (short)DayOfWeek.Thursday }, words);
            var deserializer = new BCDDateTimeWithWeekDeserializer(Ascii, ' ', Format, NullLogger<BCDDateTimeWithWeekDeserializer>.Instance);
            Assert.Equal(Time, deserializer.Deserialize(words).Value);
            Assert.Equal(4, deserializer.Length);
            // With the day and year groups swapped in the format, the round trip still returns
            // Time.
            words = new BCDDateTimeWithWeekSerializer(Ascii, ' ', "ddMM-yyHH-mmss", NullLogger<BCDDateTimeWithWeekSerializer>.Instance).Serialize(new BCDDateTimeWithWeek { Value = Time });
            Assert.Equal(Time, new BCDDateTimeWithWeekDeserializer(Ascii, ' ', "ddMM-yyHH-mmss", NullLogger<BCDDateTimeWithWeekDeserializer>.Instance).Deserialize(words).Value);
        }

        [Fact]
        public void StringDateTime_IsFormattedTextTwoCharsAWord()
        {
            const string format = "yyyyMMddHHmmss";
            var words = new StringDateTimeSerializer(Ascii, ' ', format, NullLogger<StringDateTimeSerializer>.Instance).Serialize(new StringDateTime { Value = Time });
            // The fourteen characters of yyyyMMddHHmmss, at two per word, give seven words; the
            // first word holds '2' and '0'.
            Assert.Equal(7, words.Length);
            Assert.Equal(0x3032, words[0]);
            var deserializer = new StringDateTimeDeserializer(Ascii, ' ', format, NullLogger<StringDateTimeDeserializer>.Instance);
            Assert.Equal(Time, deserializer.Deserialize(words).Value);
            Assert.Equal(7, deserializer.Length);
        }

        [Fact]
        public void DynamicData_WritesEveryTypeInDefineOrder()
        {
            var data = new DynamicData { BlockName = "Report" };
            void Add(string name, string type, object value, int count = 0)
            {
                data.listBlockDefines.Add(new DynamicDatumDefine { Name = name, Type = type, Count = count });
                data.dicBlockValues[name] = value;
            }
            Add("s", "string", "AB", 2);
            Add("h", "short", -2);
            Add("uh", "ushort", 65535);
            Add("i", "int", -123456789);
            Add("ui", "uint", 4000000000u);
            Add("l", "long", -2L);
            Add("ul", "ulong", 0x0001000200030004UL);
            Add("f", "float", 1.5f);
            Add("b", "bool", true);
            Add("t", "DateTime", Time);

            // The type names decide the layout: the string takes Count words, short, ushort and
            // bool one each, int, uint and float two, long and ulong four, and DateTime three BCD
            // words laid out by Format. Multiword values go low word first, as 4, 3, 2, 1 for the
            // ulong and 0, 0x3FC0 for 1.5f.
            var words = new DynamicDataSerializer(Ascii, '\0', Format, NullLogger<Garretor.Comms.Serializations.SerializerBase<DynamicData>>.Instance).Serialize(data);

            Assert.Equal(new short[]
            {
                0x4241, 0x2020, -2, -1, 0x32EB, unchecked((short)0xF8A4), 0x2800, unchecked((short)0xEE6B),
                -2, -1, -1, -1, 4, 3, 2, 1, 0, 0x3FC0, 1, 0x2612, 0x1015, 0x3045,
            }, words);
        }

        [Fact]
        public void DynamicData_MissingValueWritesZerosAndUnknownTypeIsSkipped()
        {
            var data = new DynamicData();
            data.listBlockDefines.Add(new DynamicDatumDefine { Name = "i", Type = "int" });
            data.listBlockDefines.Add(new DynamicDatumDefine { Name = "x", Type = "decimal" });
            data.listBlockDefines.Add(new DynamicDatumDefine { Name = "s", Type = "string", Count = 2 });
            data.listBlockDefines.Add(new DynamicDatumDefine { Name = "t", Type = "DateTime" });
            data.dicBlockValues["x"] = 1m;
            var stream = new ShortMemoryStream();

            // The missing int writes two zero words, the missing string two words of spaces and
            // the missing DateTime three zero words, while the decimal writes nothing even though
            // it has a value.
            DynamicDataSerializer.SerializeDataBlock(stream, data);

            Assert.Equal(new short[] { 0, 0, 0x2020, 0x2020, 0, 0, 0 }, stream.ToArray());
        }

        [Fact]
        public void EmptyData_ReadsNoWord()
        {
            var deserializer = new EmptyDataDeserializer(Ascii, ' ', Format, NullLogger<Garretor.Comms.Serializations.DeserializerBase<EmptyData>>.Instance);
            // An empty input still yields a new EmptyData, and a Length of 0 means the
            // deserializer expects no words.
            Assert.NotNull(deserializer.Deserialize(new short[0]));
            Assert.Equal(0, deserializer.Length);
        }
    }
}

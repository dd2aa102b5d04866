/*
 * Tests that contracts whose properties carry item attributes round-trip through minimal
 * SerializerBase and DeserializerBase subclasses using ASCII, space padding and the yyyyMMddHHmmss
 * format, and pins the 16-bit word layout each item produces. RoundTrip also checks that the
 * deserializer's Length equals the number of words written, so every layout test covers the Length
 * calculation too. Other tests cover bit items sharing words, enum properties, negative values in
 * narrow fields, BCD times with a week day and null, rejected property types, constructor argument
 * checks and per-item string settings.
 */
using System.Text;
using Garretor.Comms.Serializations;
using Garretor.Comms.Serializations.Generic;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Garretor.Comm.Serializations.Short.Tests
{
    public class ContractSerializerTests
    {
        private static readonly DateTime Time = new DateTime(2026, 12, 10, 15, 30, 45);

        // A contract's (de)serializer is a subclass that overrides nothing, as EmptyDataDeserializer is.
        private class Serializer<T>() : SerializerBase<T>(Encoding.ASCII, ' ', "yyyyMMddHHmmss", NullLogger<SerializerBase<T>>.Instance);

        private class Deserializer<T>() : DeserializerBase<T>(Encoding.ASCII, ' ', "yyyyMMddHHmmss", NullLogger<DeserializerBase<T>>.Instance) where T : new();

        /// <summary>
        /// Length comes from the contract's attributes alone, so a fresh deserializer can report it
        /// before anything is read.
        /// </summary>
        private static T RoundTrip<T>(T contract, out short[] words) where T : new()
        {
            words = new Serializer<T>().Serialize(contract);
            Assert.Equal(new Deserializer<T>().Length, words.Length);
            return new Deserializer<T>().Deserialize(words);
        }

        public class WordContract
        {
            [Int16] public short A { get; set; }
            [Uint16] public ushort B { get; set; }
            [Int32] public int C { get; set; }
            [UInt32] public uint D { get; set; }
            [Int64] public long E { get; set; }
            [UInt64] public ulong F { get; set; }
            [Single] public float G { get; set; }
            [Double] public double H { get; set; }
            [String(3)] public string I { get; set; }
            [BooleanByWordAttribute] public bool J { get; set; }
            [IntegerByWordAttribute] public long K { get; set; }
            [UIntegerByWordAttribute] public ulong L { get; set; }
            [DateTimeBCD] public DateTime M { get; set; }
            [DateTimeString] public DateTime N { get; set; }
            [@BooleanByWord] public bool O { get; set; }
            [@IntegerByWord] public long P { get; set; }
            [@UIntegerByWord] public ulong Q { get; set; }
            public int NotAnItem { get; set; }
        }

        [Fact]
        public void WordItems_TakeTheirWordsInDeclarationOrder()
        {
            var contract = new WordContract
            {
                A = -2, B = 65535, C = -123456789, D = 4000000000, E = long.MinValue, F = ulong.MaxValue, G = 1.5f, H = -2.25,
                I = "ABCD", J = true, K = 0x123456789A, L = 0xFFFF00000001, M = Time, N = Time, O = true, P = 7, Q = 8, NotAnItem = 9,
            };

            var back = RoundTrip(contract, out var words);

            Assert.Equal(47, words.Length);
            // -123456789 is 0xF8A432EB, stored low word first as 0x32EB and then 0xF8A4; 65535
            // shows as -1.
            Assert.Equal(new short[] { -2, -1, 0x32EB, unchecked((short)0xF8A4) }, words[..4]);
            // ASCII puts the first character of each pair in the low byte: 'A' 0x41 and 'B' 0x42
            // give 0x4241, and the third word holds two spaces.
            Assert.Equal(new short[] { 0x4241, 0x4443, 0x2020 }, words[20..23]);
            // Each word holds two fields of Time as two BCD digits each: year and month, day and
            // hour, minute and second.
            Assert.Equal(new short[] { 0x2612, 0x1015, 0x3045 }, words[30..33]);
            // The text form begins with the characters '2' and '0', low byte first, which gives
            // 0x3032.
            Assert.Equal(0x3032, words[33]);
            Assert.Equal(0, back.NotAnItem);
            // NotAnItem has no attribute, so it is neither written nor read and keeps its default;
            // zeroing the original lets the strict comparison cover every other property.
            contract.NotAnItem = 0;
            Assert.Equivalent(contract, back, strict: true);
            // One word short of 47 makes the last element item's read come up short.
            Assert.Throws<EndOfStreamException>(() => new Deserializer<WordContract>().Deserialize(words[..46]));
        }

        public class BitContract
        {
            [BooleanByBitAttribute(0)] public bool A { get; set; }
            [IntegerByBitAttribute(1, 4)] public sbyte B { get; set; }
            [UIntegerByBit(5, 3)] public byte C { get; set; }
            [Byte(8)] public byte D { get; set; }
            [Int16] public short W { get; set; }
            [@BooleanByBit(0)] public bool E { get; set; }
            [Sbytet(1)] public sbyte F { get; set; }
            [@IntegerByBit(9, 12)] public short G { get; set; }
            [UIntegerByBit(21, 10)] public ushort H { get; set; }
        }

        [Fact]
        public void BitItems_ShareTheWordsOfTheirRun()
        {
            var contract = new BitContract { A = true, B = -3, C = 5, D = 0xAB, W = 7, E = true, F = -5, G = -5, H = 1000 };

            var back = RoundTrip(contract, out var words);

            // Word one packs A at bit 0, B's -3 as 1101 at bits 1-4, C's 5 at bits 5-7 and D in
            // the high byte: 0xAB00 + 0xA0 + 0x1A + 1 = 0xABBB. W breaks the run, so E to H form a
            // new two-word block, where G's 12 bits from bit 9 straddle the word boundary and H's
            // 1000 lands at bit 5 of the fourth word.
            Assert.Equal(new short[] { unchecked((short)0xABBB), 7, unchecked((short)0xF7F7), (1000 << 5) | 0x1F }, words);
            Assert.Equivalent(contract, back, strict: true);
        }

        public enum Mode : short
        {
            Off = 0,
            Auto = 2,
        }

        public enum State
        {
            Idle,
            Busy,
        }

        public class EnumContract
        {
            [Int16] public Mode Mode { get; set; }
            [Int16] public State A { get; set; }
            [Uint16] public State B { get; set; }
            [Int32] public Mode C { get; set; }
            [UInt32] public State D { get; set; }
            [Int64] public State E { get; set; }
            [UInt64] public State F { get; set; }
        }

        [Fact]
        public void EnumProperty_ReadsBackAsEnum()
        {
            var contract = new EnumContract { Mode = Mode.Auto, A = State.Busy, B = State.Busy, C = Mode.Auto, D = State.Busy, E = State.Busy, F = State.Busy };

            var back = RoundTrip(contract, out var words);

            // Mode.Auto is 2 and State.Busy is 1 whatever the enum's underlying type, and the
            // 32-bit items C and D each add a zero high word.
            Assert.Equal(new short[] { 2, 1, 1, 2, 0, 1, 0 }, words[..7]);
            Assert.Equivalent(contract, back, strict: true);
        }

        public class NegativeContract
        {
            [IntegerByBitAttribute(0, 12)] public short A { get; set; }
            [@IntegerByBit(12, 4)] public sbyte B { get; set; }
            [IntegerByWordAttribute] public long C { get; set; }
            [@IntegerByWord] public long D { get; set; }
        }

        [Fact]
        public void NegativeValues_KeepTheirSignInFewerBitsAndWords()
        {
            var contract = new NegativeContract { A = -5, B = -3, C = -5, D = -70000 };

            var back = RoundTrip(contract, out var words);

            // A's -5 in 12 bits is 0xFFB and B's -3 in the top 4 bits is 0xD, which gives 0xDFFB;
            // C's -5 is followed by all-ones words, the sign carried into its higher words.
            Assert.Equal(new short[] { unchecked((short)0xDFFB), -5, -1, -1 }, words[..4]);
            Assert.Equivalent(contract, back, strict: true);
        }

        public class WeekContract
        {
            [DateTimeBCD(true)] public DateTime? A { get; set; }
            [DateTimeBCD(true)] public DateTime? B { get; set; }
        }

        [Fact]
        public void DateTimeBCD_WithWeekAndNull()
        {
            var back = RoundTrip(new WeekContract { A = Time }, out var words);

            // Time's day of week makes the fourth word 4, and the null B is written as four zero
            // words, which read back as null.
            Assert.Equal(new short[] { 0x2612, 0x1015, 0x3045, 4, 0, 0, 0, 0 }, words);
            Assert.Equal(Time, back.A);
            Assert.Null(back.B);
        }

        public class RejectedContract
        {
            [IntegerByBitAttribute(0, 4)] public int A { get; set; }
        }

        [Fact]
        public void ItemOfTheWrongType_IsRejected()
        {
            // Assert.Throws checks the exact type, so both directions must throw a plain Exception
            // for a 4-bit integer item on an int property.
            Assert.Throws<Exception>(() => new Serializer<RejectedContract>().Serialize(new RejectedContract()));
            Assert.Throws<Exception>(() => new Deserializer<RejectedContract>().Deserialize(new short[1]));
        }

        [Fact]
        public void DateTimeString_ChecksItsArguments()
        {
            // The constructor refuses a count of zero and a null format string.
            Assert.Throws<ArgumentOutOfRangeException>(() => new DateTimeStringAttribute(0));
            Assert.Throws<ArgumentNullException>(() => new DateTimeStringAttribute((string)null));
        }

        public class StringContract
        {
            [String(3, "utf-8", '*')] public string Own { get; set; }
            [String(2)] public string Shared { get; set; }
        }

        [Fact]
        public void StringItem_OwnEncodingAndPaddingWin()
        {
            var back = RoundTrip(new StringContract { Own = "é", Shared = "x" }, out var words);

            // Own uses UTF-8 and '*': é is the bytes 0xC3 0xA9, and then '*' (0x2A) pads its three
            // words. Shared falls back to ASCII and space, so 'x' gives 0x2078 and 0x2020.
            Assert.Equal(new short[] { unchecked((short)0xA9C3), 0x2A2A, 0x2A2A, 0x2078, 0x2020 }, words);
            Assert.Equal("é", back.Own);
            Assert.Equal("x", back.Shared);
        }
    }
}

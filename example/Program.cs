/*
 * Runs a round-trip demo. It builds a DeviceStatus with fixed values, turns it into 16-bit words
 * with an attribute-driven serializer, and prints the words in hex. It then reads the words back
 * with the matching deserializer and prints each property, and does the same for a lone Int32.
 * Each serializer and deserializer pair gets the same encoding, padding char and date-time format,
 * which the round trip relies on.
 */
using System.Text;
using Garretor.Comms.Serializations;
using Garretor.Comms.Serializations.Generic;
using Garretor.Comms.Serializations.Serializers;
using Microsoft.Extensions.Logging.Abstractions;

namespace Example
{
    /// <summary>
    /// 设备状态：按特性存取的契约
    /// </summary>
    public class DeviceStatus
    {
        [BooleanByBitAttribute(0)] public bool Running { get; set; }
        [@BooleanByBit(1)] public bool Alarm { get; set; }
        [UIntegerByBit(8, 8)] public byte Station { get; set; }
        [Int32] public int Count { get; set; }
        [String(4)] public string Batch { get; set; }
        [DateTimeBCD] public DateTime Time { get; set; }
    }

    /// <summary>
    /// 设备状态的序列化器
    /// </summary>
    public class DeviceStatusSerializer() : SerializerBase<DeviceStatus>(Encoding.ASCII, ' ', "yyMM-ddHH-mmss", NullLogger<SerializerBase<DeviceStatus>>.Instance);

    /// <summary>
    /// 设备状态的解析器
    /// </summary>
    public class DeviceStatusDeserializer() : DeserializerBase<DeviceStatus>(Encoding.ASCII, ' ', "yyMM-ddHH-mmss", NullLogger<DeserializerBase<DeviceStatus>>.Instance);

    public static class Program
    {
        public static void Main()
        {
            var status = new DeviceStatus { Running = true, Alarm = false, Station = 3, Count = -123456789, Batch = "B-42", Time = new DateTime(2026, 12, 10, 15, 30, 45) };
            var words = new DeviceStatusSerializer().Serialize(status);
            Console.WriteLine("DeviceStatus -> " + Hex(words));
            var back = new DeviceStatusDeserializer().Deserialize(words);
            Console.WriteLine($"DeviceStatus <- Running={back.Running} Alarm={back.Alarm} Station={back.Station} Count={back.Count} Batch={back.Batch} Time={back.Time:yyyy-MM-dd HH:mm:ss}");

            // In 32-bit two's complement -123456789 is 0xF8A432EB, which lets the printed words be
            // checked by hand.
            var int32Words = new Int32Serializer(Encoding.ASCII, ' ', "yyMM-ddHH-mmss", NullLogger<Int32Serializer>.Instance).Serialize(-123456789);
            Console.WriteLine("Int32 -> " + Hex(int32Words));
            Console.WriteLine("Int32 <- " + new Int32Deserializer(Encoding.ASCII, ' ', "yyMM-ddHH-mmss", NullLogger<Int32Deserializer>.Instance).Deserialize(int32Words));
        }

        /// <summary>
        /// 以十六进制显示各字
        /// </summary>
        private static string Hex(short[] words)
        {
            // Each word is cast to ushort and printed as exactly four uppercase hex digits,
            // space-separated; for example -1 prints as FFFF.
            return string.Join(" ", words.Select(word => ((ushort)word).ToString("X4")));
        }
    }
}

/*
 * Gives bit-level read and write access to a list of 16-bit words. Bit 0 is the lowest bit of the
 * first word, and multi-bit values are stored lowest bit first. Position counts bits, and each
 * read or write moves it and raises a high-water mark of touched bits. WordCount and ToArray use
 * that mark to tell how many whole words the bit block covers, which ShortMemoryStream uses when
 * it builds one of these per bit block.
 */
using Garretor.Comms.Serializations;

namespace System.IO
{
    /// <summary>
    /// 按位读写的字内存流，第0位是首字的最低位
    /// </summary>
    public class ShortBitMemoryStream : IBitStream
    {
        private readonly List<short> words;
        /// <summary>
        /// Highest bit position reached by any read or write; setting Position alone does not
        /// change it.
        /// </summary>
        private long extent;

        /// <summary>
        /// 空的位流，用于写入
        /// </summary>
        public ShortBitMemoryStream() : this(new short[0])
        {
        }

        /// <summary>
        /// 在已有的字上读写的位流
        /// </summary>
        public ShortBitMemoryStream(short[] data)
        {
            words = new List<short>(data);
        }

        /// <summary>
        /// 当前位置，按位计
        /// </summary>
        public long Position { get; set; }

        /// <summary>
        /// 覆盖已读写各位的字数，至少一个
        /// </summary>
        internal int WordCount => (int)Math.Max(1, (extent + 15) / 16);

        /// <summary>
        /// 读取一位
        /// </summary>
        public bool ReadBool()
        {
            return ReadInteger(1) == 1;
        }

        /// <summary>
        /// 读取bitCount位的无符号整数，低位在前
        /// </summary>
        public int ReadInteger(int bitCount)
        {
            int value = 0;
            for (int i = 0; i < bitCount; i++, Position++)
            {
                // The word index is Position/16 and the bit index is Position%16; masking with 1
                // after the shift drops the sign bits that a negative short brings in when
                // promoted to int.
                value |= ((words[(int)(Position / 16)] >> (int)(Position % 16)) & 1) << i;
            }
            extent = Math.Max(extent, Position);
            return value;
        }

        /// <summary>
        /// 逐位写入bool
        /// </summary>
        public void WriteBools(params bool[] values)
        {
            foreach (var value in values)
            {
                WriteInteger(1, value ? 1 : 0);
            }
        }

        /// <summary>
        /// 写入value的低bitCount位，低位在前
        /// </summary>
        public void WriteInteger(int bitCount, int value)
        {
            for (int i = 0; i < bitCount; i++, Position++)
            {
                int index = (int)(Position / 16);
                int mask = 1 << (int)(Position % 16);
                // Grows the list with zero words so that a write past the end lands in range.
                while (words.Count <= index)
                {
                    words.Add(0);
                }
                words[index] = (short)(((value >> i) & 1) == 1 ? (ushort)words[index] | mask : words[index] & ~mask);
            }
            extent = Math.Max(extent, Position);
        }

        /// <summary>
        /// 覆盖已读写各位的字，至少一个
        /// </summary>
        internal short[] ToArray()
        {
            var data = new short[WordCount];
            words.CopyTo(0, data, 0, Math.Min(data.Length, words.Count));
            return data;
        }
    }
}

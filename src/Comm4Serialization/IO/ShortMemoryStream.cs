/*
 * Holds a growable list of 16-bit words with one word-based position shared by reads and writes.
 * Writes overwrite in place and append past the end, and numeric writes go through
 * ShortArrayExtensions. Bit blocks are handled by handing a fresh ShortBitMemoryStream to a
 * callback, then emitting or skipping the whole words it covered. Because reads and writes share
 * the position, a stream that was just written must be moved back with Seek before reading.
 */
using Garretor.Comms.Serializations;
using Garretor.Comms.Serializations.Generic;

namespace System.IO
{
    /// <summary>
    /// 以字(short)为单位的内存流，位置按字计
    /// </summary>
    public class ShortMemoryStream : IEleStream<short, ShortBitMemoryStream>
    {
        private readonly List<short> words;
        private int position;

        /// <summary>
        /// 空的内存流
        /// </summary>
        public ShortMemoryStream() : this(new short[0])
        {
        }

        /// <summary>
        /// 以已有的字开始的内存流
        /// </summary>
        public ShortMemoryStream(short[] data)
        {
            words = new List<short>(data);
        }

        /// <summary>
        /// 写入一个字
        /// </summary>
        public void Write(short value)
        {
            // Overwrites when the position is inside the list and appends otherwise, so writing
            // after Seek(0) replaces data rather than inserting it.
            if (position < words.Count)
            {
                words[position] = value;
            }
            else
            {
                words.Add(value);
            }
            position++;
        }

        /// <summary>
        /// 写入多个字
        /// </summary>
        public void Write(short[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                Write(buffer[i]);
            }
        }

        /// <summary>
        /// 按位写入，写入覆盖所写各位的整字，至少一个字
        /// </summary>
        public void Write(Action<ShortBitMemoryStream> writeBits)
        {
            // The callback writes into a separate empty bit stream, and the words it covered, at
            // least one, are then written here. A callback that writes nothing still emits one
            // zero word, and setting bits 0 and 9 emits the single word 0x0201.
            var bitStream = new ShortBitMemoryStream();
            writeBits(bitStream);
            Write(bitStream.ToArray());
        }

        /// <summary>
        /// 写入全部的字
        /// </summary>
        private void Write(short[] data)
        {
            Write(data, 0, data.Length);
        }

        /// <summary>
        /// 写入UInt16
        /// </summary>
        public void WriteUInt16(ushort value)
        {
            Write((short)value);
        }

        /// <summary>
        /// 写入Int32，低字在前
        /// </summary>
        public void WriteInt32(int value)
        {
            // On a little-endian host -123456789 (0xF8A432EB) is written as 0x32EB and then
            // 0xF8A4.
            Write(value.ToShorts());
        }

        /// <summary>
        /// 写入UInt32，低字在前
        /// </summary>
        public void WriteUInt32(uint value)
        {
            Write(value.ToShorts());
        }

        /// <summary>
        /// 写入Int64，低字在前
        /// </summary>
        public void WriteInt64(long value)
        {
            Write(value.ToShorts());
        }

        /// <summary>
        /// 写入Single，低字在前
        /// </summary>
        public void WriteSingle(float value)
        {
            Write(value.ToShorts());
        }

        /// <summary>
        /// 读取多个字，返回实际读到的个数
        /// </summary>
        public int Read(short[] buffer, int offset, int count)
        {
            // Clamps the count to the words left; the Max with 0 keeps it from going negative when
            // position lies past the end.
            int read = Math.Max(0, Math.Min(count, words.Count - position));
            words.CopyTo(position, buffer, offset, read);
            position += read;
            return read;
        }

        /// <summary>
        /// 按位读取，之后越过覆盖所读各位的整字，至少一个字
        /// </summary>
        public void Read(Action<ShortBitMemoryStream> readBits)
        {
            // The bit stream reads a copy of the remaining words, so position is moved only
            // afterwards. It moves by the words the callback's reads covered, at least one;
            // reading bits 0 to 17 skips two words.
            var bitStream = new ShortBitMemoryStream(words.Skip(position).ToArray());
            readBits(bitStream);
            position += bitStream.WordCount;
        }

        /// <summary>
        /// 读取一个字，已到末尾时返回false
        /// </summary>
        public bool TryRead(out short value)
        {
            if (position >= words.Count)
            {
                value = 0;
                return false;
            }
            value = words[position++];
            return true;
        }

        /// <summary>
        /// 读取UInt16
        /// </summary>
        public ushort ReadUInt16()
        {
            return (ushort)ReadWords(1)[0];
        }

        /// <summary>
        /// 读取Int32，低字在前
        /// </summary>
        public int ReadInt32()
        {
            // Two words make exactly one Int32, so no padding is added; 0x32EB, 0xF8A4 give
            // -123456789 on a little-endian host.
            return ReadWords(2).ToInt32s()[0];
        }

        /// <summary>
        /// 定位，按字计
        /// </summary>
        public long Seek(long offset, SeekOrigin origin)
        {
            long start = origin == SeekOrigin.Begin ? 0 : origin == SeekOrigin.Current ? position : words.Count;
            position = (int)(start + offset);
            return position;
        }

        /// <summary>
        /// 流中全部的字
        /// </summary>
        public short[] ToArray()
        {
            return words.ToArray();
        }

        /// <summary>
        /// 读取整count个字，不足时抛出EndOfStreamException
        /// </summary>
        internal short[] ReadWords(int count)
        {
            var data = new short[count];
            // A short read has already moved position past the words it got before the exception
            // is thrown.
            if (Read(data, 0, count) < count)
            {
                throw new EndOfStreamException();
            }
            return data;
        }
    }
}

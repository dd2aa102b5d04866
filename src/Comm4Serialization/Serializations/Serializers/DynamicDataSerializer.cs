/*
 * Writes a DynamicData value into a ShortMemoryStream one field at a time, following the order and
 * types in its block definition list. Serialize hands all the work to the static
 * SerializeDataBlock, which other code can also call directly. Each definition's name looks up a
 * value in the value dictionary. The definition's type string picks how that value is converted
 * and written. A missing value is written as zero, an empty string or zeroed shorts.
 */
using System;
using System.Diagnostics;

using Microsoft.Extensions.Logging;

using Garretor.Comms.Contracts;

namespace Garretor.Comms.Serializations.Serializers
{
    public class DynamicDataSerializer(System.Text.Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<SerializerBase<DynamicData>> logger)
        : SerializerBase<DynamicData>(encoding, paddingChar, dateTimeFormat, logger)
    {
        protected override void Serialize(ShortMemoryStream tagStream, DynamicData contract)
        {
            SerializeDataBlock(tagStream, contract);
        }
        /// <summary>
        /// 按数据块定义将 DynamicData 中的值写入数据流
        /// </summary>
        /// <param name="tagStream">目标数据流</param>
        /// <param name="contract">动态数据</param>
        public static void SerializeDataBlock(ShortMemoryStream tagStream, DynamicData contract)
        {
            // The null-conditional chain makes the comparison false when contract or its
            // definition list is null, so nothing is written. Field order comes from the
            // definition list, not from the dictionary.
            for (int i = 0; i < contract?.listBlockDefines?.Count; i++)
            {
                DynamicDatumDefine define = contract.listBlockDefines[i];
                object value = null;
                // A name that is not in the dictionary leaves value null. Each case below turns
                // null into a zero-filled field instead of skipping it, so the field is still
                // written.
                if (contract.dicBlockValues.ContainsKey(define.Name))
                {
                    value = contract.dicBlockValues[define.Name];
                }
                switch (define.Type)
                {
                    case "string":
                        {
                            // The definition's Count and a space character go to WriteStringEx in
                            // both branches; a null value is written from the empty string.
                            if (value == null)
                                tagStream.WriteStringEx("", define.Count, null, ' ');
                            else
                                tagStream.WriteStringEx((string)value, define.Count, null, ' ');
                            break;
                        }
                    case "short":
                        {
                            // Convert.ToInt16 accepts any convertible value but throws
                            // OverflowException outside -32768..32767. The other integer cases
                            // follow the same pattern with their own ranges.
                            if (value == null)
                                tagStream.Write((short)0);
                            else
                                tagStream.Write(Convert.ToInt16(value));
                            break;
                        }
                    case "ushort":
                        {
                            if (value == null)
                                tagStream.WriteUInt16(0);
                            else
                                tagStream.WriteUInt16(Convert.ToUInt16(value));
                            break;
                        }
                    case "int":
                        {
                            if (value == null)
                                tagStream.WriteInt32(0);
                            else
                                tagStream.WriteInt32(Convert.ToInt32(value));
                            break;
                        }
                    case "uint":
                        {
                            if (value == null)
                                tagStream.WriteUInt32(0);
                            else
                                tagStream.WriteUInt32(Convert.ToUInt32(value));
                            break;
                        }
                    case "long":
                        {
                            if (value == null)
                                tagStream.WriteInt64(0);
                            else
                                tagStream.WriteInt64(Convert.ToInt64(value));
                            break;
                        }
                    case "ulong":
                        {
                            // The 64-bit value is cut into four shorts from consecutive byte
                            // pairs, in BitConverter's machine byte order. For example, on a
                            // little-endian machine 0x0000000100000002 gives bytes 02 00 00 00 01
                            // 00 00 00 and the shorts 2, 0, 1, 0. A pair above 0x7FFF becomes a
                            // negative short with its bits unchanged.
                            ulong ulongdata = 0;
                            short[] cache = new short[4];
                            if (value != null)
                            {
                                // 每个short16两个字节
                                // 一共8个字节
                                ulongdata = Convert.ToUInt64(value);
                                byte[] data = BitConverter.GetBytes(ulongdata);
                                for (int k = 0; k < cache.Length; k++)
                                {
                                    cache[k] = BitConverter.ToInt16(new byte[] { data[k * 2], data[k * 2 + 1] }, 0);
                                }
                            }
                            // When value is null, cache stays at four zeros, so this field is four
                            // shorts either way.
                            tagStream.Write(cache, 0, cache.Length);
                            break;
                        }
                    case "float":
                        {
                            if (value == null)
                                tagStream.WriteSingle(0);
                            else
                                tagStream.WriteSingle(Convert.ToSingle(value));
                            break;
                        }
                    case "bool":
                        {
                            // A boolean takes one ushort, because Convert.ToUInt16 gives 1 for
                            // true and 0 for false.
                            if (value == null)
                                tagStream.WriteUInt16(0);
                            else
                                tagStream.WriteUInt16(Convert.ToUInt16(value));
                            break;
                        }
                    case "DateTime":
                        {
                            // An absent date is written as three zero shorts; the BCD format
                            // string used otherwise has three four-character groups.
                            if (value == null)
                                tagStream.Write(new short[3], 0, 3);
                            else
                                ShortMemoryStreamExtensions.WriteDateTimeAsBCD(tagStream, Convert.ToDateTime(value), "yyMM-ddHH-mmss");
                            break;
                        }
                    default:
                        {
                            // An unknown type writes nothing for this field, so the next field
                            // follows straight after the previous one. The message goes only to
                            // Debug output, which is compiled out of builds without DEBUG.
                            Debug.WriteLine("!!!!  上报事件" + contract.BlockName + "的类型\"" + define.Type + "\"未定义，\"DataBlock\"序列化异常!!!!");
                            break;
                        }
                }
            }
        }
    }
}

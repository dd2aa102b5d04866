/*
 * Reads and writes a contract object as a run of elements by walking the public properties of
 * TContract that carry an element item or a bit item attribute, in the order GetProperties returns
 * them. Items groups those properties: each element item stands alone, and adjacent bit items
 * share one bit block. Length, SerializeItems and DeserializeItems all walk that same grouping. An
 * element item works through a buffer of exactly DataSize elements. A bit block is passed to the
 * stream as one callback, and each item in it is placed at its own Offset. The encoding, padding
 * character and date format given to the constructor reach element items through
 * IGenericSerializer.
 */
using Garretor.Comms.Serializations.Generic;
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器与解析器共用的基类：设置，以及按契约特性逐项读写
    /// </summary>
    public abstract class GenericSerializerBase<TContract, TEle, TStream, TBitStream> : IGenericSerializer
        where TStream : IEleStream<TEle, TBitStream>, new()
        where TBitStream : IBitStream
    {
        /// <summary>
        /// GenericSerializerBase
        /// </summary>
        protected GenericSerializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger logger)
        {
            Encoding = encoding;
            PaddingChar = paddingChar;
            DateTimeFormat = dateTimeFormat;
            Logger = logger;
        }

        /// <summary>
        /// 字符编码
        /// </summary>
        public Encoding Encoding { get; }

        /// <summary>
        /// 字符串的填充字符
        /// </summary>
        public char PaddingChar { get; }

        /// <summary>
        /// 时间格式
        /// </summary>
        public string DateTimeFormat { get; }

        /// <summary>
        /// 日志
        /// </summary>
        protected ILogger Logger { get; }

        /// <summary>
        /// 此契约所占的元素个数
        /// </summary>
        public virtual int Length => Items().Sum(group => group[0].Item is ItemByEleAttribute item ? item.DataSize : BitBlockLength(group));

        /// <summary>
        /// 按声明顺序写入契约中带特性的各项
        /// </summary>
        protected void SerializeItems(TStream tagStream, object contract)
        {
            foreach (var group in Items())
            {
                if (group[0].Item is ItemByEleAttribute item)
                {
                    var property = group[0].Property;
                    // Each element item writes into its own stream, so its output can be cut or
                    // padded to exactly DataSize before it reaches tagStream.
                    var itemStream = new TStream();
                    ((ISerializerItemInEle<TEle, TStream, TBitStream>)item).Serializer(this, property.GetValue(contract), itemStream, typeof(TContract), property.Name);
                    var data = itemStream.ToArray();
                    // Array.Resize fills a short result with default elements and drops anything
                    // past DataSize, so the next item always starts DataSize elements later; for a
                    // DataSize of 3, two written words gain one zero word and four are cut to
                    // three.
                    Array.Resize(ref data, item.DataSize);
                    tagStream.Write(data, 0, data.Length);
                }
                else
                {
                    // The whole run of bit items is written inside one callback, so they all land
                    // in the same bit block instead of each taking whole elements.
                    tagStream.Write(bitStream =>
                    {
                        foreach (var (property, bitItem) in group)
                        {
                            // Position is moved to each item's Offset, counted in bits from the
                            // start of the block, so the items in a run do not have to be
                            // contiguous or sorted.
                            bitStream.Position = ((ItemByBitAttribute)bitItem).Offset;
                            ((ISerializerItemByBit<TEle, TBitStream>)bitItem).Serializer(property.GetValue(contract), bitStream, typeof(TContract), property.Name);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 按声明顺序读出契约中带特性的各项
        /// </summary>
        protected void DeserializeItems(TStream srcStream, object contract)
        {
            foreach (var group in Items())
            {
                if (group[0].Item is ItemByEleAttribute item)
                {
                    var property = group[0].Property;
                    var data = new TEle[item.DataSize];
                    // A source that ends inside this item throws here instead of leaving a partly
                    // filled value.
                    if (srcStream.Read(data, 0, data.Length) < data.Length)
                    {
                        throw new EndOfStreamException();
                    }
                    property.SetValue(contract, ((ISerializerItemInEle<TEle, TStream, TBitStream>)item).Deserializer(this, data, typeof(TContract), property.PropertyType));
                }
                else
                {
                    srcStream.Read(bitStream =>
                    {
                        foreach (var (property, bitItem) in group)
                        {
                            // This uses the same Offset seek as SerializeItems, so each value is
                            // read from the bits it was written to.
                            bitStream.Position = ((ItemByBitAttribute)bitItem).Offset;
                            property.SetValue(contract, ((ISerializerItemByBit<TEle, TBitStream>)bitItem).Deserializer(bitStream, typeof(TContract), property.PropertyType, property.Name));
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 契约中带特性的公共属性，按声明顺序分组：字项各自一组，连续的位项共用一组
        /// </summary>
        private static List<List<(PropertyInfo Property, Attribute Item)>> Items()
        {
            var groups = new List<List<(PropertyInfo Property, Attribute Item)>>();
            foreach (var property in typeof(TContract).GetProperties())
            {
                // A property with both kinds of attribute is treated as an element item, because
                // ItemByEleAttribute is looked up first.
                var item = (Attribute)property.GetCustomAttribute<ItemByEleAttribute>() ?? property.GetCustomAttribute<ItemByBitAttribute>();
                if (item == null)
                {
                    // Properties without either attribute are skipped without closing the current
                    // group, so an unmarked property between two bit items leaves them in one
                    // block.
                    continue;
                }
                // A bit item joins the last group only when that group began with a bit item, and
                // an element item always opens a new group, which ends any run of bit items.
                if (item is ItemByBitAttribute && groups.Count > 0 && groups[^1][0].Item is ItemByBitAttribute)
                {
                    groups[^1].Add((property, item));
                }
                else
                {
                    groups.Add(new List<(PropertyInfo Property, Attribute Item)> { (property, item) });
                }
            }
            return groups;
        }

        /// <summary>
        /// 位项组所占的元素个数：覆盖最高的Offset + DataSize
        /// </summary>
        private static int BitBlockLength(List<(PropertyInfo Property, Attribute Item)> group)
        {
            // Length also uses this count. It rounds the highest bit reached up to whole elements:
            // with 16-bit elements, a run whose furthest item starts at bit 21 and takes 10 bits
            // covers (31 + 15) / 16 = 2 elements.
            int bitsPerEle = Unsafe.SizeOf<TEle>() * 8;
            return (group.Max(entry => ((ItemByBitAttribute)entry.Item).Offset + ((ItemByBitAttribute)entry.Item).DataSize) + bitsPerEle - 1) / bitsPerEle;
        }
    }
}

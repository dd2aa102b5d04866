/*
 * Reads a short field from a ShortMemoryStream into the contract passed by reference, keeping the
 * contract's previous value when the read does not succeed.
 */
using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// Int16逆シリアライザ。
    /// </summary>
    public class Int16Deserializer : DeserializerBase<short>
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻文字形式。</param>
        /// <param name="logger">ロガー。</param>
        public Int16Deserializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<Int16Deserializer> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }

        /// <summary>
        /// データ長。
        /// </summary>
        public override int Length => 1;

        protected override void Deserialize(ShortMemoryStream stream, ref short contract)
        {
            short value = 0;
            // TryRead fills value only on success. On failure this branch is skipped, so contract
            // keeps whatever the caller passed in; for example, an incoming 5 stays 5 rather than
            // becoming the local 0.
            if (stream.TryRead(ref value))
            {
                contract = value;
            }
        }
    }
}

using Garretor.Comms.Serializations;
using Microsoft.Extensions.Logging;
using System;
using System.Text;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 逆シリアライザベースクラス。
    /// </summary>
    /// <typeparam name="TContract">対象契約型。</typeparam>
    public abstract class DeserializerBase<TContract>
        : DeserializerBase<TContract, Int16, ShortMemoryStream, ShortBitMemoryStream>
        where TContract : new()
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="encoding">文字エンコーディング。</param>
        /// <param name="paddingChar">パディング文字。</param>
        /// <param name="dateTimeFormat">日付時刻型フォーマット。</param>
        /// <param name="logger">ロガー。</param>
        protected DeserializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DeserializerBase<TContract>> logger)
            : base(encoding, paddingChar, dateTimeFormat, logger)
        {
        }
    }
}

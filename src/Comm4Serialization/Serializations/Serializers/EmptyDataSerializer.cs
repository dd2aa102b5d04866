/*
 * Serializer class for EmptyData that declares no base type, fields or methods, only an empty
 * constructor.
 */
using Garretor.Comms;

using System;

namespace Garretor.Comms.Serializations.Serializers
{
    /// <summary>
    /// 为了满足协议，特创建交握上报
    /// </summary>
    [Obsolete("添加无输入参数的交握上报")]
    public class EmptyDataSerializer
    {
        public EmptyDataSerializer()
        {
        }
    }
}

namespace Garretor.Comms
{
    /// <summary>
    /// 无数据的交握上报
    /// </summary>
    public class EmptyData
    {
    }
}

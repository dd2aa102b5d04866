/*
 * Argument guards that throw the standard argument exceptions.
 */
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 参数检查
    /// </summary>
    public static class Check
    {
        /// <summary>
        /// value须大于min，canEqual时可等于min
        /// </summary>
        public static void RangeMin(string name, int value, int min, bool canEqual)
        {
            // With min 0, a value of 0 throws unless canEqual is true, and any negative value
            // throws.
            if (value < min || (value == min && !canEqual))
            {
                throw new ArgumentOutOfRangeException(name, value, $"{name}须{(canEqual ? "不小于" : "大于")}{min}");
            }
        }

        /// <summary>
        /// value不能为null
        /// </summary>
        public static void NotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}

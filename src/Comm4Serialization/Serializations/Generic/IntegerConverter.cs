/*
 * Gives a decoded integer the property's type: an enum type gets the member parsed from the
 * value's text, and any other type gets the value back unchanged.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    internal static class IntegerConverter
    {
        public static object Convert<T>(T value, Type tagType)
        {
            if (tagType.IsEnum)
            {
                return Enum.Parse(tagType, value.ToString());
            }
            else
            {
                return value;
            }
        }
    }
}

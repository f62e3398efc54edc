// Stand-in for the maker's conversion helpers: lenient conversions that give a default on null, DBNull or bad text.
using System;
using System.Globalization;

namespace Pro.Common
{
    public static class MyConvert
    {
        public static string ToString(object value)
        {
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int ToInt(object value)
        {
            return (int)ToDouble(value);
        }

        public static long ToLong(object value)
        {
            if (value is long l) return l;
            return long.TryParse(ToString(value), NumberStyles.Integer, CultureInfo.InvariantCulture, out long result) ? result : (long)ToDouble(value);
        }

        public static double ToDouble(object value)
        {
            if (value is Enum) return Convert.ToInt64(value);
            if (value is bool b) return b ? 1 : 0;
            return double.TryParse(ToString(value), NumberStyles.Float, CultureInfo.InvariantCulture, out double result) ? result : 0;
        }
    }

    public static class StringExtensions
    {
        public static int ToInt(this string value)
        {
            return MyConvert.ToInt(value);
        }

        public static long ToLong(this string value)
        {
            return MyConvert.ToLong(value);
        }
    }

    public static class ObjectExtensions
    {
        public static int ToInt(this object value)
        {
            return MyConvert.ToInt(value);
        }

        public static long ToLong(this object value)
        {
            return MyConvert.ToLong(value);
        }
    }
}

// Stand-in for the suite's platform (host): value conversions.
using System;
using System.Globalization;
using System.Linq;

namespace Welririx.Core
{
    public static class Converter
    {
        /// <summary>One line per entry: "[code] severity: message".</summary>
        public static string ResultToString(Result result)
        {
            if (result == null)
                return "";
            return string.Join(Environment.NewLine, result.Select(x => x.ToString()));
        }

        public static string CastToString(object value)
        {
            if (value == null || value is DBNull)
                return "";
            if (value is IFormattable formattable)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        /// <summary>Converts a value to int; a blank or unconvertible value gives 0.</summary>
        public static int CastToInt(object value)
        {
            if (value == null || value is DBNull)
                return 0;
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return 0;
            }
            catch (InvalidCastException)
            {
                return 0;
            }
        }

        public static int ConvertToInt(object value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static long ConvertToInt64(object value)
        {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        /// <summary>"1", "y", "yes", "t" and "true" (any case) are true; anything else is false.</summary>
        public static bool StringToBoolean(string value)
        {
            switch ((value ?? "").Trim().ToLowerInvariant())
            {
                case "1":
                case "y":
                case "yes":
                case "t":
                case "true":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Converts a value to the type of a full name.</summary>
        public static object ConvertToType(object value, string typeName)
        {
            var type = ServerApplication.FindType(typeName);
            if (type == null)
                throw new ArgumentException("Unknown type " + typeName);
            return ConvertToType(value, type);
        }

        /// <summary>Converts a value to a type, enums and nullable types included.</summary>
        public static object ConvertToType(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
            if (target == typeof(bool) && value is string boolText)
                return StringToBoolean(boolText);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}

/*
 * Parses a date string with a given format, falls back to general parsing, and reports success
 * through isValid.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Utilities
{
    public static class DateTimeUtility
    {
        public static DateTime ConvertTo(string value, string dateFormat, out bool isValid)
        {
            isValid = true;
            var dateString = Converter.CastToString(value);

            DateTime result;
            // The exact format is tried first with the current culture; AdjustToUniversal converts
            // a value carrying a zone offset to UTC.
            if (DateTime.TryParseExact(dateString, dateFormat, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AdjustToUniversal, out result))
            {
                return result;
            }
            // The fallback uses the current culture's general rules and does not adjust to UTC.
            if (DateTime.TryParse(dateString, out result))
            {
                return result;
            }

            isValid = false;
            Logger.Log.WarnFormat("Unable to parse date from value '{0}'. Defined date format is: '{1}'.", value, dateFormat);

            // On failure it logs a warning and returns DateTime.MinValue with isValid false, so
            // callers must check the flag.
            return default(DateTime);
        }
    }
}

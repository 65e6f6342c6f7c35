// Stand-in for the suite's platform (host): turns stored key text into a column's value.
using System;
using System.Globalization;

namespace Welririx.Core.Data.Mapping
{
    public static class CommonMapperUtils
    {
        /// <summary>The text as the column's type: G long, I int, D decimal, T date, else text.</summary>
        public static object MapValue(SchemaColumn column, string value)
        {
            switch (column.DataType)
            {
                case "G":
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case "I":
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case "T":
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case "D":
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}

/*
 * Joins a list of strings in order with no separator.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Welririx.Core.Messaging.Utilities
{
    public static class StringUtility
    {
        /// <summary>
        /// Throws on a null list; an empty list gives an empty string, and null entries add
        /// nothing.
        /// </summary>
        public static string Convert(IList<string> list)
        {
            if(list == null)
            {
                throw new ArgumentNullException("list");
            }

            var stringBuilder = new StringBuilder();
            foreach(var text in list)
            {
                stringBuilder.Append(text);
            }

            return stringBuilder.ToString();
        }
    }
}

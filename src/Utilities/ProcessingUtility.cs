/*
 * Extension helpers that read and write processing-context variables by case-insensitive key, plus
 * value conversion used for variables and typed metadata. Before any lookup, keys have their
 * braces trimmed and are matched against existing keys ignoring case, so '{Total}' and 'total'
 * address the same entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Utilities
{
    public static class ProcessingUtility
    {
        public static void SetVariable(this IProcessingContext context, string key, object value)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("key");
            }

            // Reusing the existing key's spelling keeps one entry per name; a new key is stored as
            // given, minus its braces.
            key = GetKeyCaseInsensitive(context.Variables, key);

            if (context.Variables.ContainsKey(key))
            {
                context.Variables[key] = value;
            }
            else
            {
                context.Variables.Add(key, value);
            }
        }

        public static object GetVariable(this IProcessingContext context, string key, object defaultValue)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("key");
            }

            key = GetKeyCaseInsensitive(context.Variables, key);

            if (context.Variables.ContainsKey(key))
            {
                return context.Variables[key];
            }

            return defaultValue; 
        }

        public static T GetVariable<T>(this IProcessingContext context, string key, T defaultValue)
        {
            if ((context == null))
            {
                throw new ArgumentNullException("context");
            }

            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("key");
            }

            // The default is boxed and returned when the key is absent, and it then passes through
            // ConvertTo just like a stored value.
            var variable = GetVariable(context, key, (object)defaultValue);
            return ConvertTo<T>(variable); 
        }

        public static T ConvertTo<T>(object value)
        {
            return (T)ConvertTo(value, typeof(T));
        }

        public static object ConvertTo(object value, string typeName)
        {
            // Type.GetType needs a name it can resolve, such as 'System.Int32'; a short name like
            // 'Int32' returns null and fails Check.Ensure.
            Type type = Type.GetType(typeName);
            Check.Ensure(type != null, string.Format("Could not get type '{0}'.", typeName));
            return ConvertTo(value, type);
        }

        public static object ConvertTo(object value, Type type)
        {
            object result = null;

            if (type == typeof (bool))
            {
                object resultingValue = false;
                // Only '1', 'y', 'yes', 'true' and 't', in any letter case, give true; anything
                // else, including 'false' or text that cannot be parsed, gives false instead of
                // throwing.
                switch (Converter.CastToString(value).ToLower())
                {
                    case "1":
                    case "y":
                    case "yes":
                    case "true":
                    case "t":
                        resultingValue = true;
                        break;
                }

                result = resultingValue;
            }
            else
            {
                // Other types go through Convert.ChangeType, which uses the current culture for
                // strings and throws on values it cannot convert, including null for a value type.
                result = Convert.ChangeType(value, type);
            }
            return result;
        }
        public static string GetKeyCaseInsensitive(IDictionary<string, object> dictionary, string key)
        {
            key = RemoveBrackets(key);
            // The first existing key that matches ignoring case is returned; if none matches, the
            // brace-trimmed input is returned. Example: with a stored key 'OrderId', the input
            // '{orderid}' gives 'OrderId'.
            string resultKey = dictionary.Keys.FirstOrDefault(k => string.Compare(k, key, StringComparison.OrdinalIgnoreCase) == 0) ?? "";

            if (string.IsNullOrWhiteSpace(resultKey))
            {
                return key;
            }

            return resultKey;
        }

        public static string RemoveBrackets(string value)
        {
            // Trims any run of '{' and '}' from both ends only, so '{{a}}' becomes 'a' while
            // 'a{b}c' stays unchanged.
            return value.Trim('{', '}');
        }
    }
}

// Stand-in for the suite's platform (host): extension methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Welririx.Core.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>Copies every entry of the source into the target, replacing entries of the same key.</summary>
        public static void MergeWith<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source)
        {
            if (source == null)
                return;
            foreach (var entry in source)
                target[entry.Key] = entry.Value;
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>Runs an action on each item, in order.</summary>
        public static void ExecuteForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}

namespace Welririx.Core
{
    public static class CoreExtensions
    {
        /// <summary>The parts of a text between separators, trimmed, empty ones left out: "a, b,," gives a and b.</summary>
        public static IList<string> SeparateBy(this string text, char separator)
        {
            return (text ?? "").Split(separator).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }

        /// <summary>Whether a flags value is exactly the given value.</summary>
        public static bool Is<T>(this T value, T other) where T : struct, Enum
        {
            return Convert.ToInt64(value) == Convert.ToInt64(other);
        }

        /// <summary>Whether a flags value holds every flag of the given ones.</summary>
        public static bool Has<T>(this T value, T flags) where T : struct, Enum
        {
            var bits = Convert.ToInt64(flags);
            return (Convert.ToInt64(value) & bits) == bits;
        }
    }

    public static class XmlExtensions
    {
        /// <summary>An XElement as a document of its own.</summary>
        public static XmlNode GetXmlNode(XElement element)
        {
            var document = new XmlDocument();
            using (var reader = element.CreateReader())
                document.Load(reader);
            return document;
        }
    }
}

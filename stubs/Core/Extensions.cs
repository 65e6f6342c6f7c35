// Stand-in for the suite's platform (host): extension methods.
using System.Collections.Generic;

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
}

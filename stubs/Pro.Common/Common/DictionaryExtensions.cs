// Stands in for the maker's dictionary extension (Pro.Common SafeAdd): adds the key or replaces its value.
using System.Collections.Generic;

namespace Pro.Common
{
    public static class DictionaryExtensions
    {
        public static void SafeAdd<K, V>(this IDictionary<K, V> aDictionary, K aKey, V aValue)
        {
            aDictionary[aKey] = aValue;
        }
    }
}

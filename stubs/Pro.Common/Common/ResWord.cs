// Stands in for the maker's word table (Pro.Common.ResWord): UI texts by key; an unknown key is its own text.
using System.Collections.Generic;

namespace Pro.Common
{
    public static class ResWord
    {
        public const string _noSelect = "_noSelect";
        public const string _noSelectTip = "_noSelectTip";

        private static readonly Dictionary<string, string> Words = new Dictionary<string, string>
        {
            { _noSelect, "请选择要添加到的推广组" },
            { _noSelectTip, "提示" },
        };

        public static string Fetch(string aKey)
        {
            return aKey != null && Words.TryGetValue(aKey, out string word) ? word : aKey;
        }
    }
}

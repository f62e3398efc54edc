using System;
using System.Linq;
using System.Text.RegularExpressions;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// Rules shared by the template validators. Lengths count a character above U+00FF as 2. Ad text may hold keyword
    /// wildcards "{默认词}" (paired, not nested, not empty; at most 2 in a title, 3 in a description) and the region wildcard "{地域}" (at most once).
    /// </summary>
    public static class CommonValidate
    {
        private const string Region = "{地域}";

        public static bool IsNullOrEmpty(string aText)
        {
            return string.IsNullOrWhiteSpace(aText);
        }

        public static int GetLength(string aText)
        {
            return (aText ?? string.Empty).Sum(c => c > '\u00FF' ? 2 : 1);
        }

        public static bool CheckURLHttpHeader(string aUrl)
        {
            string url = (aUrl ?? string.Empty).ToLower();
            return url.StartsWith("http://") || url.StartsWith("https://");
        }

        /// <summary>
        /// The url's host must be the account's Domain or under it; a link (not the display url) may also use the
        /// account's OpenDomain list. An account with no domain recorded accepts any url.
        /// </summary>
        public static bool DomainValid(DBKey aKey, string aUrl, bool aIsShowUrl)
        {
            MAccount account = BAccount.GetByAccountID(aKey);
            if (account == null || string.IsNullOrWhiteSpace(account.Domain)) return true;
            string host = Regex.Replace((aUrl ?? string.Empty).Trim().ToLower(), "^https?://", "");
            host = host.Split('/', '?', '#', ':')[0];
            var domains = Regex.Split((account.Domain + (aIsShowUrl ? "" : "," + account.OpenDomain)).ToLower(), "[^a-z0-9.\\-]+").Where(d => d.Length > 0);
            return host.Length > 0 && domains.Any(d => host == d || host.EndsWith("." + d));
        }

        public static ValidResult TitleWildValid(string aTitle)
        {
            return WildValid(aTitle, 2, "标题");
        }

        public static ValidResult DescWildValid(string aDesc)
        {
            return WildValid(aDesc, 3, "描述");
        }

        public static ValidResult RegionWildValid(string aText)
        {
            int count = Regex.Matches(aText ?? string.Empty, Regex.Escape(Region)).Count;
            return count > 1 ? Error("地域通配符" + Region + "最多只能使用一次") : ErrorManager.GetValidationResult();
        }

        private static ValidResult WildValid(string aText, int aMax, string aName)
        {
            string text = (aText ?? string.Empty).Replace(Region, string.Empty);
            int count = 0, open = -1;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '{')
                {
                    if (open >= 0) return Error(aName + "中的通配符不能嵌套");
                    open = i;
                }
                else if (text[i] == '}')
                {
                    if (open < 0) return Error(aName + "中的通配符括号不成对");
                    if (i == open + 1) return Error(aName + "中的通配符不能为空");
                    open = -1;
                    count++;
                }
            }
            if (open >= 0) return Error(aName + "中的通配符括号不成对");
            return count > aMax ? Error(aName + "中最多只能使用" + aMax + "个通配符") : ErrorManager.GetValidationResult();
        }

        private static ValidResult Error(string aMessage)
        {
            return new ValidResult { IsError = true, Message = aMessage };
        }
    }
}

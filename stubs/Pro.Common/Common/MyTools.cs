// Stand-in for the maker's text tools: the wildcard/punctuation handling used when measuring ad text, and new ids.
using System;
using System.Text;

namespace Pro.Common
{
    public static class MyTools
    {
        /// <summary>Removes the region wildcard "{地域}".</summary>
        public static string GetStringExcludeRegion(string text)
        {
            return (text ?? string.Empty).Replace("{地域}", string.Empty);
        }

        /// <summary>Removes the braces of keyword wildcards, keeping their default text.</summary>
        public static string GetStringExcludeBrackets(string text)
        {
            return (text ?? string.Empty).Replace("{", string.Empty).Replace("}", string.Empty);
        }

        /// <summary>Turns full-width punctuation into its half-width form, so each mark counts as one character.</summary>
        public static string GetPunctuationString(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                int i = "、。“”‘’《》【】".IndexOf(c);
                if (i >= 0) sb.Append(",.\"\"''<>[]"[i]);
                else if (c == '\u3000') sb.Append(' ');
                else if (c >= '\uFF01' && c <= '\uFF5E' && !char.IsLetterOrDigit(c)) sb.Append((char)(c - 0xFEE0));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static string NewGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}

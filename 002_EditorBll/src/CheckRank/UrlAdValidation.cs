using System;

namespace Editor.BLL.CheckRank
{
    public static class UrlAdValidation
    {
        /// <summary>The URL's host in lower case; with aIsSecondUrl the host with its path (no scheme, query, anchor or last '/'). Empty for an empty URL.</summary>
        public static string GetHostUrl(string aUrl, bool aIsSecondUrl)
        {
            if (string.IsNullOrWhiteSpace(aUrl)) return string.Empty;
            string url = aUrl.Trim();
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0) url = url.Substring(scheme + 3);
            int end = url.IndexOfAny(new[] { '?', '#' });
            if (end >= 0) url = url.Substring(0, end);
            int slash = url.IndexOf('/');
            string host = (slash >= 0 ? url.Substring(0, slash) : url).Split(':')[0].ToLowerInvariant();
            if (!aIsSecondUrl || slash < 0) return host;
            return (host + url.Substring(slash)).TrimEnd('/');
        }
    }
}

/*
 * Collects the hosts that a keyword ranking is matched against, and stores and reloads a per-user
 * keyword drainage-ratio text file. FillIdeaUrls fills rank.IdeaUrls from caller-supplied second
 * URLs and from the idea records of the rank's group, read with BIdea. The save and load methods
 * build the same folder path under the application directory, adding a user segment when
 * DBKey.UserIndex is set. Change both together, or they stop finding the same file.
 */
namespace Editor.Application.Manager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Editor.BLL;
    using Editor.BLL.CheckRank;
    using Editor.BLL.CheckRank.RankProvider;
    using Editor.BLL.EditorDB;
    using Editor.Domain;
    using Editor.Domain.Common;
    using Editor.Domain.Common.LookingRank;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    /// <summary>
    /// 排名帮助类
    /// </summary>
    class CheckRankUtils
    {
        /// <summary>
        ///  补充获取URLS
        /// </summary>
        /// <param name="rank">排名信息</param>
        /// <param name="asecondUrl">第二想创意链接</param>
        public static void FillIdeaUrls(MKeywordRank rank, List<string> asecondUrl)
        {
            try
            {
                List<string> secondUrls = asecondUrl;
                if (secondUrls != null && secondUrls.Count > 0)
                {
                    // When the rank is flagged for second URLs, the supplied URLs are appended
                    // whole, with no host extraction and no duplicate check, and the database
                    // lookup is skipped.
                    if (rank.IsSecoundURL)
                    {
                        rank.IdeaUrls.AddRange(secondUrls);
                        return;
                    }
                    else
                    {
                        // Otherwise only each URL's host is kept. Empty hosts and hosts already in
                        // the list are dropped, so two URLs on the same site add one entry.
                        foreach (string item in secondUrls)
                        {
                            string host = UrlAdValidation.GetHostUrl(item, false);
                            if (!string.IsNullOrEmpty(host) && !rank.IdeaUrls.Contains(host))
                                rank.IdeaUrls.Add(host);
                        }
                    }
                }

                // Ideas are read from the rank's own database key, filtered by a single equality
                // condition on its group id.
                SqlWhere where = new SqlWhere
                {
                    ColumnName = "PLACEHOLDER_GROUP_COLUMN",
                    Connection = ESqlConnectionSign.And,
                    Search = ESqlSearchSign.等于,
                    Value = rank.GroupId
                };
                var ideas = BIdea.GetList(rank.DBkey, new List<SqlWhere>() { where });
                if (rank.IdeaUrls.Count <= 0)
                {
                    if (ideas == null || ideas.Count <= 0)
                        return;
                }

                // A null idea list is treated as empty. Each idea can add up to two hosts, from
                // ShowUrl and VisitUrl. If both give the same host, the Contains check keeps only
                // one copy.
                foreach (MIdea item in ideas ?? new List<MIdea>())
                {
                    if (!string.IsNullOrEmpty(item.ShowUrl))
                    {
                        string host = UrlAdValidation.GetHostUrl(item.ShowUrl, false);
                        if (!string.IsNullOrEmpty(host) && !rank.IdeaUrls.Contains(host))
                            rank.IdeaUrls.Add(host);
                    }

                    if (!string.IsNullOrEmpty(item.VisitUrl))
                    {
                        string host = UrlAdValidation.GetHostUrl(item.VisitUrl, false);
                        if (!string.IsNullOrEmpty(host) && !rank.IdeaUrls.Contains(host))
                            rank.IdeaUrls.Add(host);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null IdeaUrls list or a failing query, is logged and
                // swallowed. Hosts added before the failure stay in the list.
                IOC.Default.Print.Error("PLACEHOLDER_FILL_URLS_ERROR", ex);
            }
        }

        #region 关键词引流占比
        /// <summary>
        /// 保存关键词引流占比
        /// </summary>
        /// <param name="content"></param>
        public static void SaveKeywordDrainageRatio(string content)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PLACEHOLDER_FOLDER");
            path = Path.Combine(path, "");
            // Without a user index, the file sits directly under the base folder and is shared by
            // all users.
            if (!String.IsNullOrEmpty(DBKey.UserIndex))
                path = Path.Combine(path, DBKey.UserIndex);
            path = Path.Combine(path, "PLACEHOLDER_SUBFOLDER");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = Path.Combine(path, "PLACEHOLDER_FILE");
            // Errors are not caught here, so failures to create the folder or write the file reach
            // the caller. The loader reads with the same Encoding.Default.
            File.WriteAllText(path, content, Encoding.Default);
        }

        /// <summary>
        /// 加载关键词引流占比
        /// </summary>
        /// <returns></returns>
        public static string LoadKeywordDrainageRatio()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PLACEHOLDER_FOLDER");
                path = Path.Combine(path, "");
                if (!String.IsNullOrEmpty(DBKey.UserIndex))
                    path = Path.Combine(path, DBKey.UserIndex);
                path = Path.Combine(path, "PLACEHOLDER_SUBFOLDER");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                path = Path.Combine(path, "PLACEHOLDER_FILE");
                if (File.Exists(path))
                    return File.ReadAllText(path, Encoding.Default);
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error("PLACEHOLDER_LOAD_RATIO_ERROR", ex);
            }
            // Null means either that no ratio has been saved yet or that reading failed and was
            // logged.
            return null;
        }
        #endregion
    }
}

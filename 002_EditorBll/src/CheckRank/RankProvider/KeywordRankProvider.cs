using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.EditorDB;
using Editor.DalSQLite;
using Jwsem.shenmaapi.Common;

namespace Editor.BLL.CheckRank.RankProvider
{
    /// <summary>Looks keywords up in the platform's search results and stores each one's rank on the keyword.</summary>
    public static class KeywordRankProvider
    {
        /// <summary>The account's keyword UUIDs grouped by plan (what the rank window reads).</summary>
        public static Dictionary<long, List<long>> GetKeywordPairs(DBKey aKey)
        {
            return SqliteDal.Select<MKeyword>(aKey, null, null, "UUID", "PlanUUID")
                .GroupBy(k => k.PlanUUID).ToDictionary(g => g.Key, g => g.Select(k => k.UUID).ToList());
        }

        /// <summary>A keyword whose visit host is one of the ignored (shared) hosts is matched by its whole URL, not by the host.</summary>
        public static void Modify(MKeywordRank aRank, List<string> aIgnoredHosts)
        {
            if (aIgnoredHosts == null) return;
            string host = UrlAdValidation.GetHostUrl(aRank.VisitUrl, false);
            if (aIgnoredHosts.Exists(h => string.Equals(UrlAdValidation.GetHostUrl(h, false), host, StringComparison.OrdinalIgnoreCase)))
                aRank.IsSecoundURL = true;
        }

        /// <summary>The 1-based position of the first result that is one of the keyword's hosts (or URLs); 0 when none is.</summary>
        public static int GetRank(MKeywordRank aRank)
        {
            var own = new HashSet<string>(aRank.IdeaUrls.Select(u => UrlAdValidation.GetHostUrl(u, aRank.IsSecoundURL)));
            List<string> results = SearchManager.GetResultUrls(aRank.DeviceType.ToString(), aRank.Region, aRank.Word);
            int index = results.FindIndex(u => own.Contains(UrlAdValidation.GetHostUrl(u, aRank.IsSecoundURL)));
            return index + 1;
        }

        /// <summary>Looks each keyword up on PC and writes rank, time and region to its row.</summary>
        public static void CheckKeyWordRankPC(List<MKeywordRank> aRanks)
        {
            foreach (MKeywordRank rank in aRanks)
            {
                rank.DeviceType = EDeviceType.PC;
                var keyword = new MKeyword { UUID = rank.KeywordUuId, Rank = GetRank(rank).ToString(), RankTime = DateTimeOffset.Now.ToUnixTimeSeconds(), RankRegion = rank.Region };
                DalFactory.EditorDB.Keyword.Update(rank.DBkey, keyword, "Rank", "RankTime", "RankRegion");
            }
        }
    }
}

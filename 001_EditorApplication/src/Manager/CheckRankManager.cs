using System.Collections.Generic;
using Editor.BLL.CheckRank.RankProvider;
using Editor.Domain.Common.LookingRank;
using Privonex.MainSDK;

namespace Editor.Application.Manager
{
    /// <summary>Rank-check settings: the hosts shared by many sites, matched by whole URL instead of host.</summary>
    public static class StaticSetManager
    {
        /// <summary>A JSON array of host names, from the platform's rank-check settings.</summary>
        public static string CheckRanktHostIgoreds()
        {
            return PlatformSdk.GetRankHostIgnoreds();
        }

        public static void Modify(MKeywordRank aRank, List<string> aIgnoredHosts)
        {
            KeywordRankProvider.Modify(aRank, aIgnoredHosts);
        }
    }

    /// <summary>Sends the rank checks: each keyword gets its ideas' hosts, then is looked up and stored.</summary>
    public static class CheckRankManager
    {
        public static void CheckKeyWordRankPC(List<MKeywordRank> aRanks)
        {
            foreach (MKeywordRank rank in aRanks)
            {
                CheckRankUtils.FillIdeaUrls(rank, null);
            }
            KeywordRankProvider.CheckKeyWordRankPC(aRanks);
        }
    }
}

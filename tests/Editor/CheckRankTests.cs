/*
 * Checks keyword rank lookup against search results read from the platform data folder. Setup
 * makes a temp database with four keywords and a PC results file for the 广东 深圳 region, which lists
 * four URLs for 鲜花. Each MKeywordRank carries the hosts to look for, and CheckKeyWordRankPC writes
 * the position found, the region and the check time back to the keyword rows. Modify and
 * GetHostUrl together decide whether a visit URL is matched by its host alone or by its host and
 * path. GetKeywordPairs groups the stored keyword UUIDs by plan.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Editor.BLL.CheckRank;
using Editor.BLL.CheckRank.RankProvider;
using Editor.BLL.EditorDB;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.EditorDB;
using Privonex.MainSDK;
using Pro.Common;
using Xunit;

namespace Tests.Editor
{
    [Collection("EditorDB")]
    public class CheckRankTests
    {
        /// <summary>
        /// Keywords 1 and 2 belong to plan 10, and keywords 3 and 4 to plan 20. Keyword 2 is 花店 and
        /// the others are 鲜花. The results file has entries for 鲜花 only.
        /// </summary>
        static DBKey Setup()
        {
            DBKey key = TempDb.New();
            PlatformSdk.DataFolder = Path.Combine(SqliteDal.DataFolder, "platform");
            Directory.CreateDirectory(Path.Combine(PlatformSdk.DataFolder, "search", "PC"));
            File.WriteAllText(Path.Combine(PlatformSdk.DataFolder, "search", "PC", "广东 深圳.json"),
                "{ \"鲜花\": [\"http://www.a.com/\", \"https://Shop.S.com/other\", \"http://www.b.com/x\", \"http://shop.s.com/mine?from=1\"] }");
            SqliteDal.InsertList(key, new[] { 1L, 2L, 3L, 4L }.Select(u => new MKeyword { UUID = u, PlanUUID = u < 3 ? 10 : 20, Word = u == 2 ? "花店" : "鲜花" }));
            return key;
        }

        static MKeywordRank Rank(DBKey key, long uuid, string word, string visitUrl, params string[] hosts)
        {
            // Every request is a PC lookup in 广东 深圳, the region the results file is named after.
            // The hosts passed in are the ones counted as the account's own results.
            var rank = new MKeywordRank { DeviceType = EDeviceType.PC, DBkey = key, KeywordUuId = uuid, Word = word, VisitUrl = visitUrl, Region = "广东 深圳" };
            rank.IdeaUrls.AddRange(hosts);
            return rank;
        }

        [Fact]
        public void CheckKeyWordRankPC_StoresThePositionOfTheFirstOwnHost_OrZero()
        {
            DBKey key = Setup();
            KeywordRankProvider.CheckKeyWordRankPC(new List<MKeywordRank>
            {
                Rank(key, 1, "鲜花", null, "www.b.com", "shop.s.com"),
                Rank(key, 2, "花店", null, "www.a.com"),
                Rank(key, 3, "鲜花", null, "www.c.com"),
            });
            var stored = BKeyword.GetList(key, new List<long> { 1, 2, 3, 4 }).ToDictionary(k => k.UUID);
            Assert.Equal(("2", "广东 深圳"), (stored[1].Rank, stored[1].RankRegion));
            Assert.True(stored[1].RankTime > 0);
            Assert.Equal("0", stored[2].Rank);
            Assert.Equal("0", stored[3].Rank);
            Assert.Equal(0, stored[4].RankTime);
        }

        [Fact]
        public void HostListedInThePlatformsRankHosts_IsMatchedByItsWholeUrl()
        {
            DBKey key = Setup();
            // With no rankhosts file the visit URL reduces to its host, shop.s.com, which first
            // matches the second result.
            MKeywordRank plain = Rank(key, 4, "鲜花", "http://shop.s.com/mine");
            KeywordRankProvider.Modify(plain, MyJson.Deserialize<List<string>>(PlatformSdk.GetRankHostIgnoreds()));
            plain.IdeaUrls.Add(UrlAdValidation.GetHostUrl(plain.VisitUrl, plain.IsSecoundURL));
            Assert.Equal(2, KeywordRankProvider.GetRank(plain));

            // Once shop.s.com is listed in rankhosts.json, the host and path shop.s.com/mine are
            // compared. The second result, whose path is /other, no longer matches, and the fourth
            // result, whose query string is dropped, gives rank 4.
            File.WriteAllText(Path.Combine(PlatformSdk.DataFolder, "rankhosts.json"), "[\"a.com\", \"shop.s.com\"]");
            MKeywordRank rank = Rank(key, 4, "鲜花", "http://shop.s.com/mine");
            KeywordRankProvider.Modify(rank, MyJson.Deserialize<List<string>>(PlatformSdk.GetRankHostIgnoreds()));
            rank.IdeaUrls.Add(UrlAdValidation.GetHostUrl(rank.VisitUrl, rank.IsSecoundURL));
            Assert.Equal(4, KeywordRankProvider.GetRank(rank));
        }

        /// <summary>
        /// With the flag off, only the lowercased host is kept. With it on, the path is appended
        /// without the query, fragment, port or trailing slash. A blank URL gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("HTTP://WWW.A.com:8080/p/q/?x=1#f", false, "www.a.com")]
        [InlineData("HTTP://WWW.A.com:8080/p/q/?x=1#f", true, "www.a.com/p/q")]
        [InlineData("a.com", true, "a.com")]
        [InlineData(" ", false, "")]
        public void GetHostUrl(string url, bool second, string expected)
        {
            Assert.Equal(expected, UrlAdValidation.GetHostUrl(url, second));
        }

        [Fact]
        public void GetKeywordPairs_GroupsTheAccountsKeywordsByPlan()
        {
            // Each plan UUID maps to the UUIDs of its keywords, as Setup stored them.
            var pairs = KeywordRankProvider.GetKeywordPairs(Setup());
            Assert.Equal(new long[] { 1, 2 }, pairs[10].OrderBy(u => u));
            Assert.Equal(new long[] { 3, 4 }, pairs[20].OrderBy(u => u));
        }
    }
}

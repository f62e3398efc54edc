/*
 * Covers what the editor reads at start and what its windows load from storage. This includes
 * settings that EditorSettingManager saves and loads back into OnlineConfig and EditorConfig, and
 * the user list of the user database. It also covers the bundled sample data run through the rank
 * check, an account's report rows, and the run order of LIFOTaskTimer. The settings and DAL
 * folders are static, so each test first points them at a fresh temp folder through TempDb.New and
 * sets back any static config values it changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Editor.BLL.CheckRank;
using Editor.BLL.CheckRank.RankProvider;
using Editor.BLL.EditorDB;
using Editor.BLL.EditorUser;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.Common.TaskQueue;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorUser;
using Editor.Domain.Setting;
using Editor.Domain.SQL.Model;
using Privonex.MainSDK;
using Pro.Common;
using Xunit;

namespace Tests.Editor
{
    [Collection("EditorDB")]
    public class StartTests
    {
        [Fact]
        public void Settings_SavedByThePage_AreReadBackAtStart()
        {
            TempDb.New();
            // Settings are saved to and loaded from the temp DAL folder, so no file from another
            // test is read.
            EditorSettingManager.Folder = SqliteDal.DataFolder;
            EditorSettingManager.SaveEditorConfigSetting(new EditorConfigSetting { IgnoreValidate = 1, ChosedAccount = 7 });
            EditorSettingManager.SaveUploadSetting(new UploadSetting { APICount = 20, TemplateDeleteCount = 5 });

            // The in-memory values are cleared before Load, so the asserted values can only come
            // from the saved files.
            OnlineConfig.Upload = new UploadSetting();
            EditorConfig.IgnoreValidate = EditorConfig.IgnoreRepeatCheck = 0;
            EditorConfig.ChosedAccountCount = 10;
            EditorSettingManager.Load();

            // Fields that were not saved keep the class defaults, such as KeywordAddCount 3000.
            // IgnoreRepeatCheck comes back as 1 although only IgnoreValidate was saved as 1, and
            // ChosedAccountCount takes the saved ChosedAccount of 7.
            Assert.Equal((20, 5, 3000), (OnlineConfig.Upload.APICount, OnlineConfig.Upload.TemplateDeleteCount, OnlineConfig.Upload.KeywordAddCount));
            Assert.Equal((1, 1, 7), (EditorConfig.IgnoreValidate, EditorConfig.IgnoreRepeatCheck, EditorConfig.ChosedAccountCount));
            // Reset so that later tests run with validation on.
            EditorConfig.IgnoreValidate = EditorConfig.IgnoreRepeatCheck = 0;
        }

        [Fact]
        public void Settings_MissingOrBrokenFile_KeepsTheDefaults()
        {
            TempDb.New();
            EditorSettingManager.Folder = SqliteDal.DataFolder;
            OnlineConfig.Upload = new UploadSetting();
            // With no settings file, Load keeps the defaults, for example APICount 50.
            EditorSettingManager.Load();
            Assert.Equal(50, OnlineConfig.Upload.APICount);

            Directory.CreateDirectory(SqliteDal.DataFolder);
            // Load also leaves the defaults in place for a file that is not valid JSON. Saving
            // afterwards replaces that file, so APICount 3 is then loaded.
            File.WriteAllText(Path.Combine(SqliteDal.DataFolder, "EditorSetting.json"), "{ not json");
            EditorSettingManager.Load();
            Assert.Equal((50, 0, 10), (OnlineConfig.Upload.APICount, EditorConfig.IgnoreValidate, EditorConfig.ChosedAccountCount));
            EditorSettingManager.SaveUploadSetting(new UploadSetting { APICount = 3 });
            EditorSettingManager.Load();
            Assert.Equal(3, OnlineConfig.Upload.APICount);
            OnlineConfig.Upload = new UploadSetting();
        }

        [Fact]
        public void AccountWindow_ListsTheUsersOfTheUserDatabase_ByID()
        {
            TempDb.New();
            // A fresh folder has no users. GetUserKey picks the user database, which is separate
            // from the per-account keys.
            Assert.Empty(BUser.GetList());
            SqliteDal.InsertList(BUser.GetUserKey(), new[]
            {
                new MUser { ID = 2002, AccountName = "乙账户", LoginName = "b" },
                new MUser { ID = 1001, AccountName = "甲账户", LoginName = "a", AgentName = "代理" },
            });
            List<MUser> users = BUser.GetList();
            // The list is ordered by ID, so 1001 甲账户 comes first although it was inserted second.
            Assert.Equal(new[] { "甲账户", "乙账户" }, users.Select(u => u.AccountName));
            Assert.Equal((1001L, "a", "代理"), (users[0].ID, users[0].LoginName, users[0].AgentName));
        }

        [Fact]
        public void SampleData_PlatformAccounts_WithNamedTemplates_AndKeywordsRankedInTheirRegion()
        {
            TempDb.New();
            Directory.CreateDirectory(SqliteDal.DataFolder);
            // Copies the bundled EditorData files into the temp folder, and reads platform data
            // from the bundled platform folder.
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "EditorData")))
                File.Copy(file, Path.Combine(SqliteDal.DataFolder, Path.GetFileName(file)));
            PlatformSdk.DataFolder = Path.Combine(AppContext.BaseDirectory, "platform");
            var regions = new Dictionary<long, string> { [1001] = "广东 深圳", [1002] = "北京 北京" };
            // The users must be exactly 1001 and 1002 in that order, and each must also appear in
            // the platform's account list.
            Assert.Equal(regions.Keys, BUser.GetList().Select(u => u.ID));
            foreach (long id in regions.Keys)
            {
                Assert.Contains(PlatformSdk.GetAccountList(), a => a.AccID == id);
                var key = new DBKey { DBType = EDBType.EditorDB, Key = id.ToString() };
                // Android and highlight templates are read together as TemplateBase, and each
                // account has four. Among the plans and groups they point to, two of each must
                // have a name.
                var items = BEditorDB<MAndroid>.GetList(key, (List<SqlWhere>)null).Cast<TemplateBase>().Concat(BEditorDB<MHighlight>.GetList(key, (List<SqlWhere>)null)).ToList();
                Assert.Equal(4, items.Count);
                Assert.Equal(2, BPlan.GetList(key, items.Select(i => i.PlanUUID).ToList()).Count(p => !string.IsNullOrEmpty(p.Name)));
                Assert.Equal(2, BGroup.GetList(key, items.Select(i => i.GroupUUID).ToList()).Count(g => !string.IsNullOrEmpty(g.Name)));
                var ignored = MyJson.Deserialize<List<string>>(PlatformSdk.GetRankHostIgnoreds());
                // Every keyword of the account becomes a rank request in that account's region.
                // Modify adjusts it with the platform's ignored hosts, and the host of its visit
                // URL is added. After the PC check, no keyword may be left with rank "0".
                var ranks = SqliteDal.Select<MKeyword>(key, null).Select(k => new MKeywordRank { DBkey = key, KeywordUuId = k.UUID, Word = k.Word, VisitUrl = k.VisitUrl, Region = regions[id] }).ToList();
                foreach (MKeywordRank rank in ranks)
                {
                    KeywordRankProvider.Modify(rank, ignored);
                    rank.IdeaUrls.Add(UrlAdValidation.GetHostUrl(rank.VisitUrl, rank.IsSecoundURL));
                }
                KeywordRankProvider.CheckKeyWordRankPC(ranks);
                Assert.All(SqliteDal.Select<MKeyword>(key, null), k => Assert.NotEqual("0", k.Rank));
            }
        }

        [Fact]
        public void AccountReport_ReadsTheAccountsReportRows_ByDate()
        {
            DBKey key = TempDb.New("1001");
            // Report rows are stored in the EditorReport database under each account key, so
            // account 2002's row never appears in account 1001's list.
            SqliteDal.InsertList(new DBKey { DBType = EDBType.EditorReport, Key = "1001" }, new[]
            {
                new MAccountRpt { ID = 1001, Cost = 12.5, Click = 3, ReportDate = new DateTime(2024, 5, 2) },
                new MAccountRpt { ID = 1001, Cost = 8, Click = 1, ReportDate = new DateTime(2024, 5, 1) },
            });
            SqliteDal.InsertList(new DBKey { DBType = EDBType.EditorReport, Key = "2002" }, new[] { new MAccountRpt { ID = 2002, Cost = 99 } });

            // GetReportList takes the EditorDB key and returns that account's report rows by date,
            // so the 1 May row (cost 8) comes first. Account 3003 has no report rows and gives an
            // empty list.
            List<MAccountRpt> rows = BAccountRpt.GetReportList(key);
            Assert.Equal(new[] { 8, 12.5 }, rows.Select(r => r.Cost));
            Assert.Equal(new DateTime(2024, 5, 2), rows[1].ReportDate);
            Assert.Empty(BAccountRpt.GetReportList(new DBKey { DBType = EDBType.EditorDB, Key = "3003" }));
        }

        [Fact]
        public void LIFOTaskTimer_RunsTheNewestFirst_AndCancelsTheOlder()
        {
            var started = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var done = new CountdownEvent(3);
            var seen = new List<string>();
            // The worker blocks inside task A until it is released, so B and C queue behind it.
            // The expected order Ax, C, Bx shows that the newest task C runs before B, and that A
            // and B run with TaskCancel set. Every task still runs and signals the countdown,
            // whether cancelled or not.
            var timer = new LIFOTaskTimer(s =>
            {
                string name = (string)s.TaskParam[0];
                if (name == "A") { started.Set(); release.Wait(5000); }
                lock (seen) seen.Add(name + (s.TaskCancel ? "x" : ""));
                done.Signal();
            });
            timer.AddTask(new LIFOTaskState(new object[] { "A" }));
            Assert.True(started.Wait(5000));
            timer.AddTask(new LIFOTaskState(new object[] { "B" }));
            timer.AddTask(new LIFOTaskState(new object[] { "C" }));
            release.Set();
            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "Ax", "C", "Bx" }, seen);
        }
    }
}

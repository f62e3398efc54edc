using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Editor.BLL.EditorDB;
using Editor.BLL.EditorUser;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.TaskQueue;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorUser;
using Editor.Domain.Setting;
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
            EditorSettingManager.Folder = SqliteDal.DataFolder;
            EditorSettingManager.SaveEditorConfigSetting(new EditorConfigSetting { IgnoreValidate = 1, ChosedAccount = 7 });
            EditorSettingManager.SaveUploadSetting(new UploadSetting { APICount = 20, TemplateDeleteCount = 5 });

            OnlineConfig.Upload = new UploadSetting();
            EditorConfig.IgnoreValidate = EditorConfig.IgnoreRepeatCheck = 0;
            EditorConfig.ChosedAccountCount = 10;
            EditorSettingManager.Load();

            Assert.Equal((20, 5, 3000), (OnlineConfig.Upload.APICount, OnlineConfig.Upload.TemplateDeleteCount, OnlineConfig.Upload.KeywordAddCount));
            Assert.Equal((1, 1, 7), (EditorConfig.IgnoreValidate, EditorConfig.IgnoreRepeatCheck, EditorConfig.ChosedAccountCount));
            EditorConfig.IgnoreValidate = EditorConfig.IgnoreRepeatCheck = 0;
        }

        [Fact]
        public void Settings_MissingOrBrokenFile_KeepsTheDefaults()
        {
            TempDb.New();
            EditorSettingManager.Folder = SqliteDal.DataFolder;
            OnlineConfig.Upload = new UploadSetting();
            EditorSettingManager.Load();
            Assert.Equal(50, OnlineConfig.Upload.APICount);

            Directory.CreateDirectory(SqliteDal.DataFolder);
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
            Assert.Empty(BUser.GetList());
            SqliteDal.InsertList(BUser.GetUserKey(), new[]
            {
                new MUser { ID = 2002, AccountName = "乙账户", LoginName = "b" },
                new MUser { ID = 1001, AccountName = "甲账户", LoginName = "a", AgentName = "代理" },
            });
            List<MUser> users = BUser.GetList();
            Assert.Equal(new[] { "甲账户", "乙账户" }, users.Select(u => u.AccountName));
            Assert.Equal((1001L, "a", "代理"), (users[0].ID, users[0].LoginName, users[0].AgentName));
        }

        [Fact]
        public void AccountReport_ReadsTheAccountsReportRows_ByDate()
        {
            DBKey key = TempDb.New("1001");
            SqliteDal.InsertList(new DBKey { DBType = EDBType.EditorReport, Key = "1001" }, new[]
            {
                new MAccountRpt { ID = 1001, Cost = 12.5, Click = 3, ReportDate = new DateTime(2024, 5, 2) },
                new MAccountRpt { ID = 1001, Cost = 8, Click = 1, ReportDate = new DateTime(2024, 5, 1) },
            });
            SqliteDal.InsertList(new DBKey { DBType = EDBType.EditorReport, Key = "2002" }, new[] { new MAccountRpt { ID = 2002, Cost = 99 } });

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

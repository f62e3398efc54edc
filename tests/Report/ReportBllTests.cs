/*
 * Tests the report client against JSON files written into a temp platform folder, with a temp
 * folder for the report database; the constructor sets both as statics. Each download manager
 * reads account 7's rows for a date range from reports/7/<kind>.json and stores them in the client
 * database. The select commands then read them back either one row per day or summed per ID, and
 * Read turns a command into models through BReport's reader and ReaderToModel. The other tests
 * cover login results, template styles, queryword sums, the day and hour keyword tables, task
 * completion, account totals, report files and CSV output.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using CsvHelper;
using Newtonsoft.Json;
using Pro.PlatformShenma;
using Privonex.MainSDK;
using Report.Bll.Export;
using Report.Bll.GroupReport;
using Report.Bll.InvalidClickReport;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.QuerywordReport;
using Report.Bll.RegionReport;
using Report.Bll.ReportDB;
using Report.Bll.ReportDownload;
using Report.Bll.TemplateReport;
using Report.BLL.Report;
using Report.DataInterface.Basic;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.MReportClient;
using Report.Model.ReportDB;
using Report.Model.SQL.Model;
using Xunit;
using static Report.Bll.BLLManager;

namespace Tests.Report
{
    /// <summary>The platform and database folders are static settings, so these tests share one class and the editor's collection (run one at a time).</summary>
    [Collection("EditorDB")]
    public class ReportBllTests
    {
        /// <summary>
        /// D5 is four days after D1, so a filter that ends the day before D5 covers D1 to D4 and
        /// leaves out the D5 row.
        /// </summary>
        private static readonly DateTime D1 = new DateTime(2025, 1, 1), D2 = D1.AddDays(1), D5 = D1.AddDays(4);
        private readonly string platform;
        /// <summary>
        /// Client database key 7 matches the reports/7 folder and the AccountId 7 used by Filter.
        /// </summary>
        private readonly DBKey key = new DBKey { DBType = EDBType.Client, Key = "7" };

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own temp root. The
        /// static folders are set here, before any manager runs.
        /// </summary>
        public ReportBllTests()
        {
            string root = Path.Combine(Path.GetTempPath(), "reportbll_" + Guid.NewGuid().ToString("N"));
            platform = Path.Combine(root, "platform");
            Directory.CreateDirectory(Path.Combine(platform, "reports", "7"));
            PlatformSdk.DataFolder = platform;
            ReportDbCon.DataFolder = Path.Combine(root, "Data");
        }

        /// <summary>
        /// Writes a platform data file as JSON, relative to the temp platform folder.
        /// </summary>
        private void Write(string file, object data)
        {
            File.WriteAllText(Path.Combine(platform, file), JsonConvert.SerializeObject(data));
        }

        /// <summary>
        /// Puts the same ID in every ID column, so one row shape serves every report kind. The
        /// factor n gives impression 100n, click n, cost 1.5n and cpc 0.1n; for example, n = 2
        /// gives 200, 2, 3.0 and 0.2.
        /// </summary>
        private static object Row(DateTime day, long id, int n)
        {
            return new { RDate = day, AccountID = id, PlanID = id, GroupID = id, TemplateID = id, TemplateType = 10, KeywordID = id, ProvinceID = id, CityID = id, Queryword = "q", Impression = 100 * n, Click = n, Cost = 1.5 * n, Cpc = 0.1 * n };
        }

        /// <summary>
        /// Runs the command through the reader callback and maps each row into a new model. When
        /// columns are given, only those are filled.
        /// </summary>
        private static List<T> Read<T>(DbCommand command, SqlColumn[] columns = null) where T : new()
        {
            var list = new List<T>();
            BReport<T>.GetDataReader(command, r =>
            {
                while (r.Read())
                {
                    var m = new T();
                    BReport<T>.ReaderToModel(r, m, columns);
                    list.Add(m);
                }
            });
            return list;
        }

        /// <summary>
        /// IsSingleDay asks for one row per day; without it, the range is summed per ID.
        /// </summary>
        private BaseReportFileFilter Filter(DateTime s, DateTime e, bool singleDay = false) => new BaseReportFileFilter { AccountId = 7, StartDate = s, EndDate = e, IsSingleDay = singleDay };
        /// <summary>
        /// Opens a connection to key 7's database each time it is read.
        /// </summary>
        private DbConnection Conn => BLLFactory.DBManager.DbCon.GetConn(key);

        [Fact]
        public void Accounts_ListAndLoginResultForKnownUnboundUnknownAndUnloggedAccounts()
        {
            // Accounts 7 and 8 are cloud accounts and get their results from login.json. Account 9
            // is listed but has no login entry, so it gives 未登录, and 10 is not listed at all.
            Write("accounts.json", new[] { new { AccID = 7, AccName = "甲", ShenmaData = new { IsCloud = 1 } }, new { AccID = 8, AccName = "乙", ShenmaData = new { IsCloud = 1 } }, new { AccID = 9, AccName = "丙", ShenmaData = new { IsCloud = 0 } } });
            Write("login.json", new Dictionary<string, string> { ["7"] = "请求成功", ["8"] = "未绑定apikey" });
            var cloud = AccountManager.D_GetAccountList().FindAll(o => o.ShenmaData.IsCloud == 1);
            Assert.Equal(new long[] { 7, 8 }, cloud.Select(a => a.AccID));
            Assert.Equal("甲", cloud[0].AccName);
            Assert.Equal(LoginResultType.请求成功, AccountManager.CheckClientLoginStatus(7, true).ResultType);
            Assert.Equal(LoginResultType.未绑定apikey, AccountManager.CheckClientLoginStatus(8, true).ResultType);
            Assert.Equal(LoginResultType.未登录, AccountManager.CheckClientLoginStatus(9, true).ResultType);
            Assert.Equal(LoginResultType.账户不存在, AccountManager.CheckClientLoginStatus(10, true).ResultType);
        }

        /// <summary>
        /// Lists every report kind, each read from a platform file of the same name under
        /// reports/7.
        /// </summary>
        public static IEnumerable<object[]> Kinds() => new[] { "Account", "Plan", "Group", "Keyword", "Template", "Queryword", "InvalidClick", "Region", "City" }.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(Kinds))]
        public void Download_StoresTheRangeRowsOnce_AndReadsThemByDay_OrSummedPerKey(string kind)
        {
            // Three rows fall within D1–D2: two for ID 5 and one for ID 6. The D5 row lies outside
            // the download range.
            Write("reports/7/" + kind + ".json", new[] { Row(D1, 5, 1), Row(D2, 5, 2), Row(D1, 6, 5), Row(D5, 5, 4) });
            var task = new TaskCommand(key, "下载报表", null, ETaskType.Other, true);
            var progress = new List<int>();
            // Progress is kept as c*10+n, so a final value of 33 means both values were 3.
            task.ProgressEvent += (t, c, n) => progress.Add(c * 10 + n);
            Func<List<MReportRow>> download = null;
            Func<BaseReportFileFilter, List<long>, List<MReportRow>> read = null;
            switch (kind)
            {
                // Each kind pairs its download manager with the select command of its own table.
                // Template downloads style 10, which matches the rows' TemplateType, and Queryword
                // uses OldGetSelectCommand.
                case "Account": download = () => new AccountReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MAccountRpt>(BLLFactory.AccountRpt.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Plan": download = () => new PlanReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MPlan>(BLLFactory.Plan.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Group": download = () => new GroupReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MGroup>(BLLFactory.Group.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Keyword": download = () => new KeywordReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MKeyword>(BLLFactory.Keyword.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Template": download = () => new TemplateReportManage(task).Download(D1, D2, 10).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MTemplate>(BLLFactory.Template.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Queryword": download = () => new QuerywordReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MQueryword>(BLLFactory.Queryword.OldGetSelectCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "InvalidClick": download = () => new InvalidRptManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MInvalidClick>(BLLFactory.InvalidClick.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "Region": download = () => new RegionReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MAccountRegion>(BLLFactory.AccountRegion.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
                case "City": download = () => new CityReportManage(task).Download(D1, D2).Cast<MReportRow>().ToList(); read = (f, ids) => Read<MCityReport>(BLLFactory.CityReport.GetSelectSingleCommand(Conn, f, ids, null, null, null)).Cast<MReportRow>().ToList(); break;
            }
            // Downloading the same range twice still returns three rows, and the sums below show
            // the rows were not stored twice.
            Assert.Equal(3, download().Count);
            Assert.Equal(3, download().Count);
            // The per-day read of ID 5 over D1–D4 returns the D1 and D2 rows with their own
            // numbers.
            var rows = read(Filter(D1, D5.AddDays(-1), true), new List<long> { 5 });
            Assert.Equal(new[] { D1, D2 }, rows.Select(r => r.RDate));
            Assert.Equal(new long[] { 100, 200 }, rows.Select(r => r.Impression));
            Assert.Equal(new long[] { 1, 2 }, rows.Select(r => r.Click));
            Assert.Equal(new[] { 1.5, 3.0 }, rows.Select(r => r.Cost));
            Assert.Equal(33, progress.Last());
            // Summed without an ID filter, ID 5 adds up to 300, 3 and 4.5, and ID 6 gives 500, 5
            // and 7.5. Both rows are dated D1 and have cpc 1.5, which is cost over clicks (4.5/3
            // and 7.5/5), not the sum of the stored 0.1n values.
            var sums = read(Filter(D1, D5.AddDays(-1)), null);
            Assert.Equal(new[] { (D1, 300L, 3L, 4.5, 1.5), (D1, 500L, 5L, 7.5, 1.5) }, sums.Select(r => (r.RDate, r.Impression, r.Click, r.Cost, r.Cpc)));
        }

        [Fact]
        public void Download_RangeWithoutPlatformRows_StoresNothing_AndKeepsOtherDays()
        {
            // Downloading D2–D5 finds no platform rows and stores nothing, so the D1 row stays.
            // With no group file the group download is empty. Null IDs mean no ID filter, while an
            // empty ID list selects nothing.
            Write("reports/7/Plan.json", new[] { Row(D1, 5, 1) });
            new PlanReportManage(new TaskCommand(key, "")).Download(D1, D1);
            Assert.Empty(new PlanReportManage(new TaskCommand(key, "")).Download(D2, D5));
            Assert.Empty(new GroupReportManage(new TaskCommand(key, "")).Download(D1, D5));
            Assert.Single(Read<MPlan>(BLLFactory.Plan.GetSelectSingleCommand(Conn, Filter(D1, D5), null, null, null, null)));
            Assert.Empty(Read<MGroup>(BLLFactory.Group.GetSelectSingleCommand(Conn, Filter(D1, D5), null, null, null, null)));
            Assert.Empty(Read<MPlan>(BLLFactory.Plan.GetSelectSingleCommand(Conn, Filter(D1, D5), new List<long>(), null, null, null)));
        }

        [Fact]
        public void SelectWithColumns_ReadsOnlyThoseColumnsAndTheDate()
        {
            Write("reports/7/Plan.json", new[] { Row(D1, 5, 2) });
            new PlanReportManage(new TaskCommand(key, "")).Download(D1, D1);
            // Only Click is asked for, so Impression stays 0 while RDate is still filled.
            var cols = new[] { new SqlColumn { ColumnName = "Click" } };
            var row = Read<MPlan>(BLLFactory.Plan.GetSelectSingleCommand(Conn, Filter(D1, D1), null, null, null, null, cols), cols).Single();
            Assert.Equal((2L, 0L, D1), (row.Click, row.Impression, row.RDate));
        }

        [Fact]
        public void TemplateDownload_OfOneStyle_LeavesOnlyThatStyleStoredForTheRange()
        {
            // The second row is style 11, and style 0 returns both rows. Downloading style 11 for
            // the same day leaves only the style-11 row stored, so the style-10 row from the first
            // download is gone.
            Write("reports/7/Template.json", new[] { Row(D1, 5, 1), new { RDate = D1, TemplateID = 8, TemplateType = 11, Impression = 9 } });
            Assert.Equal(2, new TemplateReportManage(new TaskCommand(key, "")).Download(D1, D1, 0).Count);
            Assert.Equal(11, new TemplateReportManage(new TaskCommand(key, "")).Download(D1, D1, 11).Single().TemplateType);
            var rows = Read<MTemplate>(BLLFactory.Template.GetSelectSingleCommand(Conn, Filter(D1, D1, true), null, null, null, null));
            Assert.Equal(new[] { 11 }, rows.Select(r => r.TemplateType));
        }

        [Fact]
        public void SumQueryword_SumsTheDaysPerQueryword_AndIsKeptForItsRange()
        {
            Write("reports/7/Queryword.json", new[] { Row(D1, 5, 1), Row(D2, 5, 2), Row(D5, 5, 4) });
            // Stores the queryword sums over D1–D2: 100+200 impressions, 1+2 clicks, 1.5+3.0 cost,
            // and cpc 4.5/3 = 1.5. The D5 row is outside the range.
            new SumQuerywordReportManage(new TaskCommand(key, "")).Download(D1, D2);
            var sums = new List<MSumQueryword>();
            BQueryword.GetSumDataReader(BLLFactory.SumQueryword.OldGetSelectCommand(Conn, Filter(D1, D2), new List<long> { 5 }, null, null, null, null), r =>
            {
                while (r.Read())
                {
                    var m = new MSumQueryword();
                    BQueryword.ReaderSumToModel(r, m);
                    sums.Add(m);
                }
            });
            var s = sums.Single();
            Assert.Equal((300L, 3L, 4.5, 1.5, "q"), (s.Impression, s.Click, s.Cost, s.Cpc, s.Queryword));
            // The sum is kept only for the range that was downloaded, so a D1–D5 filter finds no
            // stored sum.
            Assert.Empty(Read<MSumQueryword>(BLLFactory.SumQueryword.OldGetSelectCommand(Conn, Filter(D1, D5), null, null, null, null, null)));
        }

        [Fact]
        public void KeywordDownload_FillsDayReportForPastDaysAndHourReportForToday()
        {
            // Past days go to DayReport and today goes to HourReport. Yesterday's ID 5 row appears
            // only in DayReport, and today's ID 6 row appears in HourReport.
            DateTime today = DateTime.Today, yesterday = today.AddDays(-1);
            Write("reports/7/Keyword.json", new[] { Row(yesterday, 5, 1), Row(today, 6, 2) });
            new KeywordReportManage(new TaskCommand(key, "")).Download(yesterday, today);
            var conn = Conn;
            var basic = (IBasic)BLLFactory.Keyword;
            // DayStr is compared as text in the stored format, bounded from the start to the end
            // of yesterday.
            using (var r = basic.GetCustomCommand(conn, "select keyword_id, all_click, DayStr from DayReport where DayStr>='" + yesterday.ToString("yyyy-MM-dd 0:00:00") + "' and DayStr<='" + yesterday.ToString("yyyy-MM-dd 23:59:59") + "'", null).ExecuteReader())
            {
                Assert.True(r.Read());
                Assert.Equal((5L, 1L), (r.GetInt64(0), r.GetInt64(1)));
                Assert.False(r.Read());
            }
            using (var r = basic.GetCustomCommand(conn, "select keyword_id, sum(clicks) from HourReport", null).ExecuteReader())
            {
                Assert.True(r.Read());
                Assert.Equal((6L, 2L), (r.GetInt64(0), r.GetInt64(1)));
            }
            // Conn opens a new connection on every read, so this one is closed explicitly.
            conn.Close();
        }

        [Fact]
        public void MinAccountReport_AsTaskWork_CompletesWithTheRowsItStored()
        {
            Write("reports/7/Account.json", new[] { Row(DateTime.Today, 7, 3), Row(D1, 7, 1) });
            List<MAccountRpt> result = null;
            // The task body passes to Complate the rows that MinAccountReportManage downloads for
            // the two dates given to AsynExcute. CompleteEvent hands those rows back as its data.
            var task = new TaskCommand(key, "刷新列表报表", (b, p) => b.Complate(true, new MinAccountReportManage(b).Download((DateTime)p[0], (DateTime)p[1])), ETaskType.Other, true);
            task.CompleteEvent += (t, ok, msg, data) => result = data as List<MAccountRpt>;
            // Both dates are now, so only today's row (n = 3, 300 impressions) is downloaded. The
            // rows stored over D1 to today must equal the returned rows, so the D1 row was not
            // stored.
            task.AsynExcute(DateTime.Now, DateTime.Now).Wait();
            var stored = Read<MAccountRpt>(BLLFactory.AccountRpt.GetSelectSingleCommand(Conn, D1, DateTime.Today, null, null, null, null));
            Assert.Equal(300, result.Single().Impression);
            Assert.Equal(result.Select(r => (r.RDate, r.Impression, r.Cost)), stored.Select(r => (r.RDate, r.Impression, r.Cost)));
        }

        [Fact]
        public void AccountTotals_OfARangeAndOfTheLastSevenDays()
        {
            DateTime today = DateTime.Today;
            Write("reports/7/Account.json", new[] { Row(D1, 7, 1), Row(D2, 7, 2), Row(D5, 7, 4), Row(today.AddDays(-7), 7, 1), Row(today.AddDays(-1), 7, 3), Row(today, 7, 5) });
            // The range total sums D1 and D2: 300 impressions, 3 clicks, 4.5 cost, cpc 1.5. The
            // seven-day report adds today minus 7 (100) and today minus 1 (300) to get 400 and 4,
            // so today's row is not counted.
            var range = BAccountRpt.GetAccountReportFromDateRange(key, D1, D2, new TaskCommand(key, ""));
            Assert.Equal((300L, 3L, 4.5, 1.5), (range.Impression, range.Click, range.Cost, range.Cpc));
            var week = BAccountRpt.GetSevenDaysReport(key, null);
            Assert.Equal((400L, 4L), (week.Impression, week.Click));
        }

        [Fact]
        public void ReportFiles_OfTheAccountOverlappingTheFilterDays()
        {
            Write("files.json", new[] {
                new { AccountID = 7, FileName = "a", StartDate = D1, EndDate = D2 },
                new { AccountID = 7, FileName = "b", StartDate = D5, EndDate = D5.AddDays(3) },
                new { AccountID = 8, FileName = "c", StartDate = D1, EndDate = D2 } });
            // Files are matched by account 7 and by overlap with D2 to D3: file a (D1–D2) overlaps
            // and file b (from D5) does not. With a null filter both of account 7's files are
            // listed, and account 8's file c never is.
            var files = BReportClient.BReportFile.GetReportFile(key, new ReportFileFilter { AccountId = 7, StartDate = D2, EndDate = D2.AddDays(1) });
            Assert.Equal("a", files.Single().FileName);
            Assert.Equal(new[] { "a", "b" }, BReportClient.BReportFile.GetReportFile(key, null).Select(x => x.FileName));
        }

        [Fact]
        public void SaveDataToCsv_WritesOneQuotedLine()
        {
            var text = new StringWriter();
            // Writes one field per value, quoting only a,b because it contains a comma. NextRecord
            // ends the line with CRLF.
            using (var csv = new CsvWriter(text))
            {
                ExportReport.SaveDataToCSV(new List<string> { "计划", "a,b", "1.5" }, csv);
                csv.NextRecord();
            }
            Assert.Equal("计划,\"a,b\",1.5\r\n", text.ToString());
        }
    }
}

// Report downloads: the platform's rows of one level for the task's account and dates, stored in the account's database.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;
using Privonex.MainSDK;
using Report.Bll.ReportDB;
using Report.Model.Common;
using Report.Model.ReportDB;
using static Report.Bll.BLLManager;

namespace Report.Bll.ReportDownload
{
    /// <summary>
    /// Downloads one report level and stores it. Download calls Fetch and then Store. Store
    /// replaces the table's rows for the date range and runs StoreMore, both inside one
    /// transaction. Subclasses choose the level name and the table, and some of them override Fetch
    /// or StoreMore.
    /// </summary>
    public class ReportManage<T> where T : MReportRow
    {
        /// <summary>
        /// The task supplies the database key, and that key's Key is also read as the account id.
        /// Progress from Store goes back to the task through ReportValue.
        /// </summary>
        protected readonly TaskCommand Task;
        /// <summary>
        /// The level name handed to the platform SDK, such as "Plan" or "Keyword".
        /// </summary>
        private readonly string level;
        private readonly DReport<T> table;

        public ReportManage(TaskCommand task, string level, DReport<T> table)
        {
            Task = task;
            this.level = level;
            this.table = table;
        }

        /// <summary>
        /// The key's Key is the platform account id, converted with MyConvert.ToLong on every use.
        /// </summary>
        protected long AccountId => MyConvert.ToLong(Task.DBKey.Key);

        /// <summary>Replaces the stored rows of the days start..end with the platform's and returns them.</summary>
        public List<T> Download(DateTime start, DateTime end)
        {
            // Fetch finishes before Store opens a connection. So if the fetch throws, the stored
            // rows of the range are left as they were.
            return Store(start, end, Fetch(start, end));
        }

        /// <summary>
        /// Virtual so a subclass can reshape the platform rows before they are stored, as
        /// SumQuerywordReportManage does.
        /// </summary>
        protected virtual List<T> Fetch(DateTime start, DateTime end)
        {
            return PlatformSdk.GetReport<T>(AccountId, level, start, end);
        }

        protected List<T> Store(DateTime start, DateTime end, List<T> rows)
        {
            using (var conn = BLLFactory.DBManager.DbCon.GetConn(Task.DBKey))
            {
                conn.Open();
                // Commit runs only after both Replace and StoreMore succeed. If either throws, the
                // using block disposes the uncommitted transaction and it rolls back. Neither
                // write then stays half done.
                using (var tx = conn.BeginTransaction())
                {
                    // Replace calls this callback with an index i. The callback passes i and
                    // rows.Count to Task.ReportValue, which raises the task's ProgressEvent.
                    table.Replace(conn, tx, start, end, rows, i => Task.ReportValue(i, rows.Count));
                    StoreMore(conn, tx, start, end, rows);
                    tx.Commit();
                }
            }
            // The caller gets back the same list that was written.
            return rows;
        }

        /// <summary>
        /// Does nothing by default. Overrides run on the same connection and transaction, after
        /// Replace and before Commit.
        /// </summary>
        protected virtual void StoreMore(DbConnection conn, DbTransaction tx, DateTime start, DateTime end, List<T> rows)
        {
        }
    }

    public class AccountReportManage : ReportManage<MAccountRpt>
    {
        public AccountReportManage(TaskCommand task) : base(task, "Account", BLLFactory.AccountRpt) { }
    }

    public class MinAccountReportManage : AccountReportManage
    {
        public MinAccountReportManage(TaskCommand task) : base(task) { }
    }
}

namespace Report.Bll.PlanReport
{
    public class PlanReportManage : ReportDownload.ReportManage<MPlan>
    {
        public PlanReportManage(TaskCommand task) : base(task, "Plan", BLLFactory.Plan) { }
    }
}

namespace Report.Bll.GroupReport
{
    public class GroupReportManage : ReportDownload.ReportManage<MGroup>
    {
        public GroupReportManage(TaskCommand task) : base(task, "Group", BLLFactory.Group) { }
    }
}

namespace Report.Bll.TemplateReport
{
    public class TemplateReportManage : ReportDownload.ReportManage<MTemplate>
    {
        public TemplateReportManage(TaskCommand task) : base(task, "Template", BLLFactory.Template) { }

        /// <summary>Only the rows of templateType (all when 0), in place of every creative stored for the range.</summary>
        public List<MTemplate> Download(DateTime start, DateTime end, int templateType)
        {
            // A templateType of 0 skips filtering and uses the base download.
            if (templateType == 0) return Download(start, end);
            // Rows are filtered after the fetch, but the stored range is still replaced as a
            // whole. For example, with templateType 3 and fetched types 1 and 3, only the type-3
            // rows end up stored.
            return Store(start, end, Fetch(start, end).FindAll(t => t.TemplateType == templateType));
        }
    }
}

namespace Report.Bll.InvalidClickReport
{
    public class InvalidRptManage : ReportDownload.ReportManage<MInvalidClick>
    {
        public InvalidRptManage(TaskCommand task) : base(task, "InvalidClick", BLLFactory.InvalidClick) { }
    }
}

namespace Report.Bll.RegionReport
{
    public class RegionReportManage : ReportDownload.ReportManage<MAccountRegion>
    {
        public RegionReportManage(TaskCommand task) : base(task, "Region", BLLFactory.AccountRegion) { }
    }

    public class CityReportManage : ReportDownload.ReportManage<MCityReport>
    {
        public CityReportManage(TaskCommand task) : base(task, "City", BLLFactory.CityReport) { }
    }
}

namespace Report.Bll.QuerywordReport
{
    public class QuerywordReportManage : ReportDownload.ReportManage<MQueryword>
    {
        public QuerywordReportManage(TaskCommand task) : base(task, "Queryword", BLLFactory.Queryword) { }
    }

    /// <summary>The range's querywords summed per keyword and text, kept for that exact range.</summary>
    public class SumQuerywordReportManage : ReportDownload.ReportManage<MSumQueryword>
    {
        public SumQuerywordReportManage(TaskCommand task) : base(task, "Queryword", BLLFactory.SumQueryword) { }

        /// <summary>
        /// Fetches the Queryword level and folds the rows of every day in the range into one row
        /// per key.
        /// </summary>
        protected override List<MSumQueryword> Fetch(DateTime start, DateTime end)
        {
            // The key is plan id, group id, keyword id and queryword text. Rows that share it on
            // different days are summed together.
            return PlatformSdk.GetReport<MQueryword>(AccountId, "Queryword", start, end)
                .GroupBy(q => new { q.PlanID, q.GroupID, q.KeywordID, q.Queryword })
                .Select(g =>
                {
                    // Names such as PlanName and Keyword are taken from the group's first row.
                    var f = g.First();
                    // RDate is set to the start day, so the summed row is stored on the first day
                    // of its range.
                    var s = new MSumQueryword
                    {
                        RDate = start.Date, StartDate = start.Date, EndDate = end.Date, PlanID = f.PlanID, PlanName = f.PlanName, GroupID = f.GroupID,
                        GroupName = f.GroupName, KeywordID = f.KeywordID, Keyword = f.Keyword, Queryword = f.Queryword,
                        Impression = g.Sum(q => q.Impression), Click = g.Sum(q => q.Click), Cost = g.Sum(q => q.Cost)
                    };
                    // Zero clicks give a Cpc of 0 rather than dividing by zero. For example, Cost
                    // 10.5 over 4 clicks gives 2.625, and Math.Round's default to-even rule makes
                    // that 2.62.
                    s.Cpc = s.Click > 0 ? Math.Round(s.Cost / s.Click, 2) : 0;
                    return s;
                }).ToList();
        }
    }
}

namespace Report.Bll.KeywordReport
{
    public class KeywordReportManage : ReportDownload.ReportManage<MKeyword>
    {
        public KeywordReportManage(TaskCommand task) : base(task, "Keyword", BLLFactory.Keyword) { }

        /// <summary>Also today's rows into HourReport and the other days' into DayReport (DayStr as KeywordTop compares it: "yyyy-MM-dd 0:00:00").</summary>
        protected override void StoreMore(DbConnection conn, DbTransaction tx, DateTime start, DateTime end, List<MKeyword> rows)
        {
            // The Keyword table object is used here only to build commands on this connection.
            var dal = BLLFactory.Keyword;
            // Each command is bound to the shared transaction. These writes therefore commit or
            // roll back together with the keyword table's Replace.
            Action<string, Dictionary<string, object>> run = (sql, p) =>
            {
                using (var cmd = dal.GetCustomCommand(conn, sql, p))
                {
                    cmd.Transaction = tx;
                    cmd.ExecuteNonQuery();
                }
            };
            // DayStr is compared as text. The lower bound uses the "0:00:00" form that the inserts
            // write, and the upper bound ends the end day at "23:59:59".
            run("DELETE FROM DayReport WHERE DayStr >= @s AND DayStr <= @e", new Dictionary<string, object>
                { ["@s"] = start.ToString("yyyy-MM-dd 0:00:00"), ["@e"] = end.ToString("yyyy-MM-dd 23:59:59") });
            // HourReport has no date column and only ever receives today's rows. It is emptied
            // only when the range includes today.
            if (start.Date <= DateTime.Today && end.Date >= DateTime.Today) run("DELETE FROM HourReport", null);
            foreach (var k in rows)
            {
                // The same values fill several columns in DayReport. For example, @n is written to
                // both all_click and click, and @c to both all_cost and cost.
                var p = new Dictionary<string, object> { ["@k"] = k.KeywordID, ["@c"] = k.Cost, ["@v"] = k.Impression, ["@n"] = k.Click, ["@p"] = k.Cpc, ["@d"] = k.RDate.ToString("yyyy-MM-dd 0:00:00") };
                // A row dated today goes to HourReport without its date. Every other day's row
                // goes to DayReport with its DayStr.
                run(k.RDate.Date == DateTime.Today
                    ? "INSERT INTO HourReport (keyword_id, consume, impressions, clicks, avg_click_price) VALUES (@k, @c, @v, @n, @p)"
                    : "INSERT INTO DayReport (keyword_id, all_cost, all_views, all_click, click, cost, view, cpc, DayStr) VALUES (@k, @c, @v, @n, @n, @c, @v, @p, @d)", p);
            }
        }
    }
}

// Entry points of the report logic: the platform accounts and the account databases' tables.
using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Pro.PlatformShenma;
using Report.Bll.ReportDB;
using Report.Model.ReportDB;

namespace Report.Bll
{
    /// <summary>
    /// AccountManager passes account calls straight through to PlatformSdk, and BLLFactory holds
    /// one shared table object per report model.
    /// </summary>
    public static class BLLManager
    {
        public static class AccountManager
        {
            public static List<ResGetAccList> D_GetAccountList()
            {
                return PlatformSdk.GetAccountList();
            }

            /// <summary>
            /// isClient is not used, so the result depends only on accountId.
            /// </summary>
            public static CheckLoginResult CheckClientLoginStatus(long accountId, bool isClient)
            {
                return PlatformSdk.CheckLoginStatus(accountId);
            }
        }

        public static class BLLFactory
        {
            /// <summary>
            /// Static field initializers run in declaration order, so every DReport field exists
            /// before CreateTableSql reads its CreateSql.
            /// </summary>
            public static readonly ReportDBManager DBManager = new ReportDBManager();
            /// <summary>
            /// The string is the table's key column: Select groups summed rows by it and filters
            /// ids on it. Queryword shares KeywordID with Keyword, and AccountRpt and InvalidClick
            /// both key on AccountID.
            /// </summary>
            public static readonly DReport<MAccountRpt> AccountRpt = new DReport<MAccountRpt>("AccountID");
            public static readonly DReport<MPlan> Plan = new DReport<MPlan>("PlanID");
            public static readonly DReport<MGroup> Group = new DReport<MGroup>("GroupID");
            public static readonly DReport<MTemplate> Template = new DReport<MTemplate>("TemplateID");
            public static readonly DReport<MKeyword> Keyword = new DReport<MKeyword>("KeywordID");
            public static readonly DReport<MQueryword> Queryword = new DReport<MQueryword>("KeywordID");
            /// <summary>
            /// SumQueryword has its own class because its rows are matched by exact start and end
            /// date, not by day.
            /// </summary>
            public static readonly DSumQueryword SumQueryword = new DSumQueryword();
            public static readonly DReport<MInvalidClick> InvalidClick = new DReport<MInvalidClick>("AccountID");
            public static readonly DReport<MAccountRegion> AccountRegion = new DReport<MAccountRegion>("ProvinceID");
            public static readonly DReport<MCityReport> CityReport = new DReport<MCityReport>("CityID");

            /// <summary>The tables of an account database; DayReport/HourReport are the keyword figures by day and of today (KeywordTop).</summary>
            public static readonly string[] CreateTableSql =
            {
                AccountRpt.CreateSql, Plan.CreateSql, Group.CreateSql, Template.CreateSql, Keyword.CreateSql, Queryword.CreateSql,
                SumQueryword.CreateSql, InvalidClick.CreateSql, AccountRegion.CreateSql, CityReport.CreateSql,
                "CREATE TABLE IF NOT EXISTS DayReport (id INTEGER PRIMARY KEY AUTOINCREMENT, tracking_id INTEGER, keyword_id INTEGER, all_cost REAL, all_views INTEGER, all_click INTEGER, click INTEGER, cost REAL, view INTEGER, cpc REAL, DayStr TEXT)",
                "CREATE TABLE IF NOT EXISTS HourReport (id INTEGER PRIMARY KEY AUTOINCREMENT, tracking_id INTEGER, keyword_id INTEGER, consume REAL, impressions INTEGER, clicks INTEGER, avg_click_price REAL)"
            };
        }
    }
}

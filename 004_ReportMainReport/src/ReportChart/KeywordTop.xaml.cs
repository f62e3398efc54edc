/*
 * Fills a WPF user control's four keyword lists (ListViewClick, ListViewImpression, ListViewCost
 * and ListViewCpc) with the top keywords from report tables in the database chosen by a DBKey.
 * LoadDataSource runs four loaders in turn. Each loader builds one SQL query from the date range,
 * turns its rows into ChartKeywordModel objects through Read, and hands the list to its
 * SetDataSource method. That method binds the list or, when it is empty, falls back to the
 * matching ClearDataSource method, and both paths change the view through
 * InvokeHelper.InvokeOnCheck on tabControl. The loaders, setters and clearers catch their own
 * exceptions and log them through ReportLog instead of rethrowing.
 */
namespace Report.MainReport.ReportChart {
    using Pro.Common;
    using Report.DataInterface.Basic;
    using Report.MainReport.Log;
    using Report.Model;
    using Report.Model.Common;
    using Report.MainReport.Config;
    using Report.Model.Report;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    public partial class KeywordTop : UserControl {

        /// <summary>
        /// Clears all four lists right after InitializeComponent, so each starts with no items and
        /// the no-data tooltip. The clear has to come after InitializeComponent because it uses the
        /// named list views and tabControl that InitializeComponent sets up.
        /// </summary>
        public KeywordTop() {
            this.InitializeComponent();
            try {
                this.ClearDataSource();
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Each ClearDataSource_ method logs its own exceptions, so a failure in one does not stop
        /// the others from being cleared.
        /// </summary>
        public void ClearDataSource() {
            try {
                this.ClearDataSource_Click();
                this.ClearDataSource_Cost();
                this.ClearDataSource_Impression();
                this.ClearDataSource_Cpc();
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Reloads all four lists for the same key and date range, one query after another on the
        /// calling thread, in the order cost, impressions, clicks, cost per click. Each loader
        /// handles its own errors. An empty result clears only that loader's list, and a failed
        /// query leaves that list unchanged.
        /// </summary>
        public void LoadDataSource(DBKey aReportKey, DateTime aStartDate, DateTime aEndDate) {
            try {
                this.LoadDataSource_Cost(aReportKey, aStartDate, aEndDate);
                this.LoadDataSource_Impression(aReportKey, aStartDate, aEndDate);
                this.LoadDataSource_Click(aReportKey, aStartDate, aEndDate);
                this.LoadDataSource_Cpc(aReportKey, aStartDate, aEndDate);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Null and an empty list both take the clear path, so the view shows the no-data tooltip
        /// rather than an empty grid. Otherwise the given list becomes ItemsSource and the tooltip
        /// is removed.
        /// </summary>
        public void SetDataSource_Click(List<ChartKeywordModel> aData) {
            try {
                if ((aData == null) || (aData.Count == 0)) {
                    this.ClearDataSource_Click();
                    return;
                }
                // Both property changes are passed as one delegate to InvokeHelper.InvokeOnCheck
                // with tabControl and Normal priority, instead of being set directly here.
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewClick.ItemsSource = aData;
                    this.ListViewClick.ToolTip = null;
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Sets ItemsSource to null and the tooltip to the no-data text; repeated calls leave the
        /// same state.
        /// </summary>
        public void ClearDataSource_Click() {
            try {
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewClick.ItemsSource = null;
                    this.ListViewClick.ToolTip = "没有数据";
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Builds one of three queries depending on whether the start date or the end date is
        /// today. Each query returns at most ReportConfig.Report_KeywordTopNum rows, ranked mainly
        /// by clicks.
        /// </summary>
        public void LoadDataSource_Click(DBKey aReportKey, DateTime aStartDate, DateTime aEndDate) {
            try {
                List<ChartKeywordModel> aData = new List<ChartKeywordModel>();
                // The connection for the given key comes from the shared DBManager and is handed
                // to GetCustomCommand below.
                DbConnection connection = Report.Bll.BLLManager.BLLFactory.DBManager.DbCon.GetConn(aReportKey);
                string aQuery = "";
                // Both bounds are computed up front. For a date that is today they hold only a
                // time, for example "0:00:00" instead of a full date.
                string dateTimeBeginStr = GetDateTimeBeginStr(aStartDate);
                string dateTimeEndStr = GetDateTimeEndStr(aEndDate);
                // The today test compares short date strings with DateTime.Now, so only the
                // calendar day counts and the time of day is ignored. When the start is today,
                // only HourReport is read, with no date filter. Consume, impressions and clicks
                // are summed per keyword_id and ranked by clicks, then impressions, then cost.
                if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 group by keyword_id order by `clicks` desc, impressions desc, sum(consume) desc, impressions desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    // When the end is today but the start is earlier, DayReport rows run from the
                    // start day through yesterday, because the end bound uses
                    // aEndDate.AddDays(-1). These are joined by UNION ALL with per-keyword
                    // HourReport sums, limited to keywords found in that DayReport range. The
                    // closing order and limit use the shared column names AllClick and AllViews.
                    aQuery = "SELECT tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(aEndDate.AddDays(-1.0)) + "') UNION ALL Select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(aEndDate.AddDays(-1.0)) + "')) group by keyword_id order by AllClick desc, AllViews desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else {
                    // When the whole range is past, only DayReport rows from the start of the
                    // first day to 23:59:59 of the last are read, ranked by all_click, then
                    // all_views, then id.
                    aQuery = "SELECT tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "') And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "')) order by all_click desc, all_views desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                // The query text runs through the Keyword business object's GetCustomCommand with
                // no parameters. The using block disposes the reader even if the read loop throws.
                using (DbDataReader reader = ((IBasic)Report.Bll.BLLManager.BLLFactory.Keyword).GetCustomCommand(connection, aQuery, null).ExecuteReader()) {
                    if (reader != null) {
                        while (reader.Read()) {
                            // Read returns null for a row it cannot convert, so that row is
                            // skipped and the remaining rows are still added.
                            ChartKeywordModel model = Read(reader);
                            if (model != null) {
                                aData.Add(model);
                            }
                        }
                    }
                }
                // This runs even when no rows came back, so an empty result clears the list and
                // shows the no-data tooltip.
                this.SetDataSource_Click(aData);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Maps the current row to a ChartKeywordModel by column alias. Every query above must
        /// therefore return AllCost, AllViews, AllClick, Click, Cost, Views, Cpc, PlanName,
        /// GroupName and KeywordName; tracking_id and keyword_id are selected but not read here.
        /// </summary>
        private static ChartKeywordModel Read(DbDataReader reader) {
            try {
                // Cpc is rounded to two decimals after conversion, for example 1.23456 becomes
                // 1.23. The other numbers are taken as MyConvert returns them. PlanName and
                // GroupName come from the constant columns the queries build, KeywordName from MKeyword.
                return new ChartKeywordModel { AllCost = MyConvert.ToDouble(reader["AllCost"]), AllViews = MyConvert.ToLong(reader["AllViews"]), AllClick = MyConvert.ToLong(reader["AllClick"]), Click = MyConvert.ToLong(reader["Click"]), Cost = MyConvert.ToDouble(reader["Cost"]), Views = MyConvert.ToLong(reader["Views"]), Cpc = Math.Round(MyConvert.ToDouble(reader["Cpc"]), 2), PlanName = reader["PlanName"].ToString(), GroupName = reader["GroupName"].ToString(), KeywordName = reader["KeywordName"].ToString() };
            }
            catch (Exception exception) {
                // Any conversion or lookup failure, such as a missing column, is logged and
                // becomes null, which each loader treats as a row to drop.
                ReportLog.Report.Print.Error(exception);
                return null;
            }
        }

        /// <summary>
        /// Same rule as SetDataSource_Click, applied to ListViewImpression: null or empty clears,
        /// anything else is bound and the tooltip removed.
        /// </summary>
        public void SetDataSource_Impression(List<ChartKeywordModel> aData) {
            try {
                if ((aData == null) || (aData.Count == 0)) {
                    this.ClearDataSource_Impression();
                    return;
                }
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewImpression.ItemsSource = aData;
                    this.ListViewImpression.ToolTip = null;
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Resets ListViewImpression to no items with the no-data tooltip.
        /// </summary>
        public void ClearDataSource_Impression() {
            try {
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewImpression.ItemsSource = null;
                    this.ListViewImpression.ToolTip = "没有数据";
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Uses the same three date cases and row handling as LoadDataSource_Click; only the
        /// ranking puts impressions first. That means impressions then clicks when the start is
        /// today, AllViews then AllClick when the range ends today, and all_views, all_click, then
        /// id for a past range.
        /// </summary>
        internal void LoadDataSource_Impression(DBKey tDBkey, DateTime tStartDate, DateTime tEndDate) {
            try {
                List<ChartKeywordModel> aData = new List<ChartKeywordModel>();
                DbConnection connection = Report.Bll.BLLManager.BLLFactory.DBManager.DbCon.GetConn(tDBkey);
                string aQuery = "";
                string dateTimeBeginStr = GetDateTimeBeginStr(tStartDate);
                string dateTimeEndStr = GetDateTimeEndStr(tEndDate);
                // As in the click loader, HourReport is read without a date filter when the start
                // is today.
                if (tStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 group by keyword_id order by impressions desc, `clicks` desc, sum(consume) desc, impressions desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else if (tEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(tEndDate.AddDays(-1.0)) + "') UNION ALL Select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(tEndDate.AddDays(-1.0)) + "')) group by keyword_id order by AllViews desc, AllClick desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else {
                    aQuery = "SELECT tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "') And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "')) order by all_views desc, all_click desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                using (DbDataReader reader = ((IBasic)Report.Bll.BLLManager.BLLFactory.Keyword).GetCustomCommand(connection, aQuery, null).ExecuteReader()) {
                    if (reader != null) {
                        while (reader.Read()) {
                            ChartKeywordModel model = Read(reader);
                            if (model != null) {
                                aData.Add(model);
                            }
                        }
                    }
                }
                // An empty result clears ListViewImpression through the empty-list check in
                // SetDataSource_Impression.
                this.SetDataSource_Impression(aData);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Same rule as the other setters, applied to ListViewCost.
        /// </summary>
        public void SetDataSource_Cost(List<ChartKeywordModel> aData) {
            try {
                if ((aData == null) || (aData.Count == 0)) {
                    this.ClearDataSource_Cost();
                    return;
                }
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewCost.ItemsSource = aData;
                    this.ListViewCost.ToolTip = null;
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Resets ListViewCost to no items with the no-data tooltip.
        /// </summary>
        public void ClearDataSource_Cost() {
            try {
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewCost.ItemsSource = null;
                    this.ListViewCost.ToolTip = "没有数据";
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Uses the same date cases and row handling as the other loaders. Only the past-range
        /// query ranks by cost first (all_cost, then all_click, then id). The today and ends-today
        /// branches rank by clicks and views exactly as LoadDataSource_Click does.
        /// </summary>
        internal void LoadDataSource_Cost(DBKey tDBkey, DateTime tStartDate, DateTime tEndDate) {
            try {
                List<ChartKeywordModel> aData = new List<ChartKeywordModel>();
                DbConnection connection = Report.Bll.BLLManager.BLLFactory.DBManager.DbCon.GetConn(tDBkey);
                string aQuery = "";
                string dateTimeBeginStr = GetDateTimeBeginStr(tStartDate);
                string dateTimeEndStr = GetDateTimeEndStr(tEndDate);
                if (tStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 group by keyword_id order by `clicks` desc, impressions desc, sum(consume) desc, impressions desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else if (tEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(tEndDate.AddDays(-1.0)) + "') UNION ALL Select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' AND DayStr<='" + GetDateTimeEndStr(tEndDate.AddDays(-1.0)) + "')) group by keyword_id order by AllClick desc, AllViews desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else {
                    aQuery = "SELECT tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "') And keyword_id in (Select keyword_id From DayReport Where (DayStr>='" + dateTimeBeginStr + "' And DayStr<='" + dateTimeEndStr + "')) order by all_cost desc, all_click desc, id desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                using (DbDataReader reader = ((IBasic)Report.Bll.BLLManager.BLLFactory.Keyword).GetCustomCommand(connection, aQuery, null).ExecuteReader()) {
                    if (reader != null) {
                        while (reader.Read()) {
                            ChartKeywordModel model = Read(reader);
                            if (model != null) {
                                aData.Add(model);
                            }
                        }
                    }
                }
                // An empty result clears ListViewCost instead of binding an empty list.
                this.SetDataSource_Cost(aData);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Same rule as the other setters, applied to ListViewCpc.
        /// </summary>
        public void SetDataSource_Cpc(List<ChartKeywordModel> aData) {
            try {
                if ((aData == null) || (aData.Count == 0)) {
                    this.ClearDataSource_Cpc();
                    return;
                }
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewCpc.ItemsSource = aData;
                    this.ListViewCpc.ToolTip = null;
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Resets ListViewCpc to no items with the no-data tooltip.
        /// </summary>
        public void ClearDataSource_Cpc() {
            try {
                InvokeHelper.InvokeOnCheck(this.tabControl, delegate {
                    this.ListViewCpc.ItemsSource = null;
                    this.ListViewCpc.ToolTip = "没有数据";
                }, DispatcherPriority.Normal);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Differs from the other three loaders in two ways. The date bounds are built inside the
        /// query strings instead of local variables, and no branch limits keywords with a DayReport
        /// subquery. Every branch here ranks by click count alone: clicks, AllClick or all_click.
        /// </summary>
        internal void LoadDataSource_Cpc(DBKey tDBkey, DateTime tStartDate, DateTime tEndDate) {
            try {
                List<ChartKeywordModel> aData = new List<ChartKeywordModel>();
                DbConnection connection = Report.Bll.BLLManager.BLLFactory.DBManager.DbCon.GetConn(tDBkey);
                string aQuery = "";
                // When the start is today, HourReport rows are grouped per keyword_id with no date
                // filter and ordered by clicks only.
                if (tStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    aQuery = "select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 group by keyword_id order by `clicks` desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else if (tEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    // When the range ends today, the HourReport part sums every keyword in
                    // HourReport, not only those in the DayReport range. The combined rows are
                    // then ordered by AllClick and cut to Report_KeywordTopNum.
                    aQuery = "select tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + GetDateTimeBeginStr(tStartDate) + "' AND DayStr<='" + GetDateTimeEndStr(tEndDate.AddDays(-1.0)) + "') UNION ALL Select tracking_id, keyword_id, round(sum(consume), 2) as AllCost, sum(impressions) as AllViews, sum(`clicks`) as AllClick, clicks as Click, round(consume, 2) as Cost, impressions as Views, round(avg_click_price, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = HourReport.keyword_id limit 1) as KeywordName From HourReport where 1=1 group by keyword_id order by AllClick desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                else {
                    // When the range is past, DayReport rows between the two bounds are ordered by
                    // all_click only.
                    aQuery = "SELECT tracking_id, keyword_id, round(all_cost, 2) as AllCost, all_views as AllViews, all_click as AllClick, click as Click, round(cost, 2) as Cost, view as Views, round(cpc, 2) as Cpc, '' as PlanName, '' as GroupName, (select k.Keyword from MKeyword k where k.KeywordID = DayReport.keyword_id limit 1) as KeywordName From DayReport Where (DayStr>='" + GetDateTimeBeginStr(tStartDate) + "' And DayStr<='" + GetDateTimeEndStr(tEndDate) + "') order by all_click desc limit " + ReportConfig.Report_KeywordTopNum + ";";
                }
                using (DbDataReader reader = ((IBasic)Report.Bll.BLLManager.BLLFactory.Keyword).GetCustomCommand(connection, aQuery, null).ExecuteReader()) {
                    if (reader != null) {
                        while (reader.Read()) {
                            ChartKeywordModel model = Read(reader);
                            if (model != null) {
                                aData.Add(model);
                            }
                        }
                    }
                }
                // An empty result clears ListViewCpc through the empty-list check in
                // SetDataSource_Cpc.
                this.SetDataSource_Cpc(aData);
            }
            catch (Exception exception) {
                ReportLog.Report.Print.Error(exception);
            }
        }

        /// <summary>
        /// Gives the lower bound used in DayStr comparisons. For today it is only the time
        /// "0:00:00"; for any other day it is that date as year-month-day followed by " 0:00:00".
        /// The today test compares short date strings, so the time part of aValue does not matter.
        /// </summary>
        public static string GetDateTimeBeginStr(DateTime aValue) {
            if (aValue.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                return "0:00:00";
            }
            return aValue.ToString("yyyy-MM-dd 0:00:00");
        }

        /// <summary>
        /// Upper-bound counterpart: "23:59:59" alone for today, otherwise the date followed by "
        /// 23:59:59", so a past end day is included up to its last second.
        /// </summary>
        public static string GetDateTimeEndStr(DateTime aValue) {
            if (aValue.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                return "23:59:59";
            }
            return aValue.ToString("yyyy-MM-dd 23:59:59");
        }
    }
}

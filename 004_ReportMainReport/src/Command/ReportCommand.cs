/*
 * Drives the report screens' download, refresh and CSV export actions for one account database or
 * for several. Most public entry points check their input and build a TaskCommand keyed by the
 * account's client database. That TaskCommand points at a private worker of the same shape, which
 * runs under a modal TaskProgressBar or is started with AsynExcute. Workers read their arguments
 * back by position from an object array, so the order given to ShowDialog or AsynExcute must match
 * the indices they read. Results return through TaskCommand.Data, Complate and caller callbacks,
 * and exports write a caller-supplied header row followed by one CSV row per record.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using CsvHelper;
using Microsoft.Win32;
using Pro.Common;
using Report.Bll;
using static Report.Bll.BLLManager;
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
using Report.ExControls.Windows;
using Report.MainReport.Config;
using Report.MainReport.CustomProgressBar;
using Report.MainReport.Log;
using Report.MainReport.Model;
using Report.MainReport.View.BaseReportControls;
using Report.MainReport.View.MinReport;
using Report.Model;
using Report.Model.Common;
using Report.Model.CommEnum;
using Report.Model.Log;
using Report.Model.MReportClient;
using Report.Model.ReportDB;
using Report.Model.SQL.Model;

namespace Report.MainReport.Command
{
    /// <summary>
    /// Every member is static and the only field is the read-only CsvEncoding, so the class keeps
    /// no state between calls; each command carries its own data in its TaskCommand and its
    /// argument array.
    /// </summary>
    public class ReportCommand
    {
        /// <summary>The CSV files are UTF-8 with a byte-order mark, so a spreadsheet program reads the Chinese text as it is.</summary>
        private static readonly Encoding CsvEncoding = new UTF8Encoding(true);

        #region 查找帐户报表
        /// <summary>
        /// 查找历史帐户报表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="SearchCallBack"></param>
        /// <param name="sParams">[0] ReportFileFilter</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SearchReport(DBKey aKey, Action<List<MReportFile>, ReportFileFilter> SearchCallBack, params object[] sParams)
        {
            try
            {
                // A null key returns before the lookup, so the callback is not invoked at all and
                // the caller receives neither a list nor a filter.
                if (null == aKey)
                    return;

                // The new instance is always replaced. With no arguments the filter becomes null,
                // and a first argument that is not a ReportFileFilter also gives null through the
                // as cast, so GetReportFile may receive a null filter.
                ReportFileFilter filter = new ReportFileFilter();

                if (null != sParams && 0 < sParams.Length)
                    filter = sParams[0] as ReportFileFilter;
                else
                    filter = null;

                // Exceptions from the lookup or from the callback are logged, and the caller
                // gets no result.
                List<MReportFile> tLstFile = BReportClient.BReportFile.GetReportFile(aKey, filter);
                // The callback receives the filter actually passed to the lookup, possibly null,
                // so a caller must not assume it gets back the object it supplied.
                if (null != SearchCallBack)
                    SearchCallBack(tLstFile, filter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("查找报表文件异常：" + ex);
            }
        }

        /// <summary>
        /// 从MReport下载帐户报表
        /// </summary>
        /// <param name="reportFileFilter"></param>
        /// <param name="completeEvent"></param>
        /// <param name="getBanner"></param>
        /// <param name="getBody"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownLoadOnlineReport(ReportFileFilter reportFileFilter, TaskCommand.CompleteEventHandler completeEvent, bool getBanner = true, bool getBody = true)
        {
            // Returns true as soon as the progress dialog has been shown, not when the download
            // succeeded; the outcome reaches the caller only through completeEvent.
            try
            {
                // A null filter is refused before anything is shown, and completeEvent is never
                // subscribed.
                if (null == reportFileFilter)
                    return false;

                // Only the start date is checked, and both sides drop the time of day. A start 91
                // days before today gives 91 and is refused with a message. A start exactly 90
                // days back passes, whatever the end date.
                var diffDays = (DateTime.Now.Date - reportFileFilter.StartDate.Date).Days;
                if (diffDays > 90)
                {
                    MessageDialog.Show("在线查看仅支持最近90天的报表，如果需查看老报表，请先下载历史报表到本地，然后从本地查看", "提示");
                    return false;
                }

                // The method group resolves to the private overload with the (TaskCommand, params
                // object[]) shape, so the task runs that worker and not this public method. The
                // task's key is the account id as a client database key.
                TaskCommand taskCommand = new TaskCommand(new DBKey { DBType = EDBType.Client, Key = reportFileFilter.AccountId.ToString() }, "下载在线报表", DownLoadOnlineReport, ETaskType.Other, true);
                // The handler is attached before the dialog starts the task, so it is in place
                // when the worker calls Complate.
                taskCommand.CompleteEvent += completeEvent;

                TaskProgressBar taskBar = new TaskProgressBar(taskCommand, showDetail: true, showInterupt: false, showProgress: true);
                // The worker reads these three values back as param[0], param[1] and param[2].
                // Reordering them here would make its casts fail or pick the wrong flags.
                taskBar.ShowDialog(reportFileFilter, getBanner, getBody);
                return true;
            }
            catch (Exception ex)
            {
                // Only failures while building the task or showing the dialog land here; download
                // errors are handled inside the worker.
                ReportLog.Report.Print.Error("下载在线报表异常：" + ex);
                return false;
            }
        }

        /// <summary>
        /// Runs under the progress dialog. It reads the filter and the two flags, then runs the
        /// banner and body downloads side by side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadOnlineReport(TaskCommand b, params object[] param)
        {
            // Stays true unless the parallel block throws, and it decides the success flag handed
            // to Complate.
            bool result = true;
            try
            {
                var reportFileFilter = param[0] as ReportFileFilter;
                if (null == reportFileFilter)
                    return;
                // Direct casts unbox the flags. An absent or non-bool value throws, is logged
                // below and turns the result into a failure.
                bool getBanner = (bool)param[1];
                bool getBody = (bool)param[2];
                // Parallel.Invoke waits for both actions. DownloadBanner catches its own errors,
                // so only body failures reach the catch, wrapped in an AggregateException. A flag
                // set to false turns its action into a no-op, so with both false the task
                // completes at once with whatever b.Data holds.
                Parallel.Invoke(() =>
                {
                    if (getBanner)
                        DownloadBanner(b, reportFileFilter);
                },
                () =>
                {
                    if (getBody)
                        DownloadBody(b, reportFileFilter);
                });
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载在线报表出现异常!" + ex);
                result = false;
            }
            finally
            {
                // Complate runs even when the filter is missing or a download throws, so the
                // progress dialog always closes. A download that threw is reported as failed,
                // with whatever b.Data holds, possibly null.
                b.Complate(result, b.Data);
            }
        }

        /// <summary>
        /// 下载Banner
        /// </summary>
        /// <param name="b"></param>
        /// <param name="tFilter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadBanner(TaskCommand b, ReportFileFilter tFilter)
        {
            try
            {
                // The banner pairs the chosen date range (R_Report) with the last seven days
                // (L_Report). Either helper returns null on error, so a banner can reach the
                // caller with one or both parts empty.
                GaiLanReport model = new GaiLanReport();
                model.R_Report = GetDateRangeReport(tFilter.AccountId, tFilter.StartDate, tFilter.EndDate, b);
                model.L_Report = GetSevenDaysReport(tFilter.AccountId, b);

                // b.Data is set only after both queries return, and this is the value passed to
                // Complate once the body downloads also finish. If the banner is skipped or throws
                // before this line, Data keeps whatever it held before.
                b.Data = model;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载Banner出现异常!" + ex);
            }
        }

        /// <summary>
        /// 获取近7天范围的数据
        /// </summary>
        /// <param name="aAccountID">帐户ID</param>
        /// <param name="b"></param>
        /// <returns>返回近7天的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AccountSevenCost GetSevenDaysReport(long aAccountID, TaskCommand b)
        {
            try
            {
                // Both banner helpers build a client-database key from the account id the same way
                // the task key is built, so they read the same account database.
                DBKey aKey = new DBKey() { DBType = EDBType.Client, Key = aAccountID.ToString() };
                return BAccountRpt.GetSevenDaysReport(aKey, b);
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into null, so a failed seven-day query does not
                // stop the date-range half of the banner.
                ReportLog.Report.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取指定日期范围内数据
        /// </summary>
        /// <param name="aAccountID">帐户ID</param>
        /// <param name="startSpan">开始日期</param>
        /// <param name="endSpan">结束日期</param>
        /// <param name="b"></param>
        /// <returns>返回指定日期范围</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AccountSevenCost GetDateRangeReport(long aAccountID, DateTime startSpan, DateTime endSpan, TaskCommand b)
        {
            try
            {
                DBKey aKey = new DBKey() { DBType = EDBType.Client, Key = aAccountID.ToString() };
                // The filter's start and end dates are passed through unchanged; any trimming of
                // the time of day is left to GetAccountReportFromDateRange.
                return BAccountRpt.GetAccountReportFromDateRange(aKey, startSpan, endSpan, b);
            }
            catch (Exception ex)
            {
                // As with the seven-day query, a failure becomes null and leaves only this half of
                // the banner empty.
                ReportLog.Report.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 下载计划、关键词及搜索词汇总报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="tFilter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadBody(TaskCommand b, ReportFileFilter tFilter)
        {
            // The plan, keyword and summed search-word downloads run at the same time, each
            // through its own manager sharing the same TaskCommand. Parallel.Invoke waits for all
            // three, then rethrows their exceptions together as one AggregateException, which the
            // online worker's catch reports as a failure.
            Parallel.Invoke(() =>
            {
                new PlanReportManage(b).Download(tFilter.StartDate, tFilter.EndDate);
            },
            () =>
            {
                new KeywordReportManage(b).Download(tFilter.StartDate, tFilter.EndDate);
            },
            () =>
            {
                new SumQuerywordReportManage(b).Download(tFilter.StartDate, tFilter.EndDate);
            });
        }
        #endregion

        #region 下载历史报表
        /// <summary>
        /// 下载历史报表
        /// </summary>
        /// <param name="reportFileFilter"></param>
        /// <param name="completeEvent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownLoadBaseReport(BaseReportFileFilter reportFileFilter, TaskCommand.CompleteEventHandler completeEvent)
        {
            // As with the online download, true means only that the dialog was shown; the
            // download's outcome arrives through completeEvent.
            try
            {
                if (null == reportFileFilter)
                {
                    return false;
                }

                // The search-word limit counts from yesterday, not today. A start 91 days before
                // yesterday gives 91 and is refused; a start 90 days before yesterday passes.
                if (reportFileFilter.ReportLevel == BaseReportLevel.QuerywordSum)
                {
                    var diffDays = (DateTime.Now.AddDays(-1).Date - reportFileFilter.StartDate.Date).Days;
                    if (diffDays > 90)
                    {
                        MessageDialog.Show("搜索词报表仅支持最近90天的报表下载，如果需下载老报表，请先下载历史报表到本地，然后从本地查看", "提示");
                        return false;
                    }
                }
                // The city limit uses calendar months. The start must not fall before the same day
                // number three months ago, which AddMonths clamps to the last day of a shorter
                // month. This check is independent of the search-word check above.
                if (reportFileFilter.ReportMold == ReportMold.City)
                {
                    if (reportFileFilter.StartDate.Date < DateTime.Now.AddMonths(-3).Date)
                    {
                        MessageDialog.Show("城域报表仅支持最近3个月的报表下载，如果需下载老报表，请先下载历史报表到本地，然后从本地查看", "提示");
                        return false;
                    }
                }

                // Same task shape as the online download: keyed by the account's client database
                // and running the private worker of the same name.
                TaskCommand taskCommond = new TaskCommand(new DBKey { DBType = EDBType.Client, Key = reportFileFilter.AccountId.ToString() }, "下载报表", DownLoadBaseReport, ETaskType.Other, true);
                taskCommond.CompleteEvent += completeEvent;

                TaskProgressBar taskBar = new TaskProgressBar(taskCommond, showDetail: true, showInterupt: false, showProgress: true);
                // Only the filter is passed, and the worker reads it as param[0].
                taskBar.ShowDialog(reportFileFilter);

                return true;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载历史报表异常" + ex);
                return false;
            }
        }

        /// <summary>
        /// 下载报表
        /// </summary>
        /// <param name="b">任务命令</param>
        /// <param name="param">[0] ReportFileFilter</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownLoadBaseReport(TaskCommand b, params object[] param)
        {
            // The success flag for Complate; only an exception from the dispatch below clears it.
            bool result = true;
            try
            {
                // The as cast gives null for any other type, including a plain ReportFileFilter
                // that is not a BaseReportFileFilter. The worker then completes as success without
                // downloading.
                BaseReportFileFilter reportFileFilter = param[0] as BaseReportFileFilter;
                if (null == reportFileFilter)
                    return;

                SelectReport(b, reportFileFilter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("下载报表异常!" + ex);
                result = false;
            }
            finally
            {
                // As with the online download, a download that threw is reported as failed; a
                // skipped one still completes as success.
                b.Complate(result, b.Data);
            }

        }

        /// <summary>
        /// Chooses one download manager from the filter's mold and, for ImageTextLink, from its
        /// level, then runs it over the filter's start and end dates on the same TaskCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SelectReport(TaskCommand b, BaseReportFileFilter reportFileFilter)
        {
            // Only ImageTextLink looks at ReportLevel. The invalid-click, province and city molds
            // download the same report whatever level is set.
            switch (reportFileFilter.ReportMold)
            {
                case ReportMold.ImageTextLink:
                    switch (reportFileFilter.ReportLevel)
                    {
                        case BaseReportLevel.Account:
                            new AccountReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.Plan:
                            new PlanReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.Group:
                            new GroupReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.Keyword:
                            new KeywordReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        case BaseReportLevel.Creative:
                            // Each template kind maps to the fixed numeric type passed to the
                            // download. All passes 0. A creative style not listed here downloads
                            // the rows of its own kind (the style's number).
                            switch (reportFileFilter.templateMold)
                            {
                                case TemplateMold.All:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 0);
                                    break;
                                case TemplateMold.灰度模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 10);
                                    break;
                                case TemplateMold.蓝色模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 11);
                                    break;
                                case TemplateMold.红色模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 12);
                                    break;
                                case TemplateMold.浅灰模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 14);
                                    break;
                                case TemplateMold.文字标准模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 1001);
                                    break;
                                case TemplateMold.文字内容微调剪辑模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 1005);
                                    break;
                                case TemplateMold.文字重点醒目推荐模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 1003);
                                    break;
                                case TemplateMold.文字富媒体模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 1002);
                                    break;
                                case TemplateMold.文字活动推广模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 1000);
                                    break;
                                case TemplateMold.文字视频右悬停扩大促销气泡辅助信息:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 127);
                                    break;
                                case TemplateMold.文字简洁灰色模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 116);
                                    break;
                                case TemplateMold.文字双行简洁醒目大气多功能模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 118);
                                    break;
                                case TemplateMold.文字双行文字标题色随机模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 117);
                                    break;
                                case TemplateMold.文字简单顺序不重复模板:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 119);
                                    break;
                                case TemplateMold.文本链:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 112);
                                    break;
                                case TemplateMold.文字通栏_0_3秒_底部悬停:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 128);
                                    break;
                                case TemplateMold.文字通栏_0_3秒_右侧弹出:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, 126);
                                    break;
                                default:
                                    new TemplateReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate, (int)reportFileFilter.templateMold);
                                    break;
                            }
                            break;
                        // Search words use the per-day manager when the filter covers one day and
                        // the summed manager otherwise, matching the single-day and summed export
                        // branches below.
                        case BaseReportLevel.QuerywordSum:
                            if (reportFileFilter.IsSingleDay)
                                new QuerywordReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            else
                                new SumQuerywordReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                            break;
                        // Levels with no case download nothing, and the worker still completes as
                        // success.
                        default:
                            break;
                    }
                    break;
                case ReportMold.InvalidClick:
                    new InvalidRptManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.Province:
                    new RegionReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                case ReportMold.City:
                    new CityReportManage(b).Download(reportFileFilter.StartDate, reportFileFilter.EndDate);
                    break;
                // Unlisted molds likewise download nothing and are reported as success.
                default:
                    break;
            }
        }
        #endregion

        #region 导出报表
        /// <summary>
        /// 获取默认导出报表文件名
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetExportBaseReportFileName(BaseReportFileFilter b)
        {
            // The name is chosen by level first; only Account and Plan also look at the mold. Any
            // level and mold pair with no case keeps the empty string, so the save dialog opens
            // with no suggested name. For an account named Shop at Plan level with ImageTextLink,
            // the result is "Shop[VIP计划报表]_" followed by today's date as eight yyyyMMdd digits.
            string fileName = string.Empty;
            switch (b.ReportLevel)
            {
                case BaseReportLevel.Account:
                    switch (b.ReportMold)
                    {
                        case ReportMold.Province:
                            fileName = b.AccountName + "[VIP账户报表省域]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        case ReportMold.City:
                            fileName = b.AccountName + "[VIP账户报表城域]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        case ReportMold.ImageTextLink:
                            fileName = b.AccountName + "[VIP账户报表]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        case ReportMold.InvalidClick:
                            fileName = b.AccountName + "[VIP账户报表无效点击]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        default:
                            break;
                    }
                    break;
                case BaseReportLevel.Plan:
                    switch (b.ReportMold)
                    {
                        case ReportMold.ImageTextLink:
                            fileName = b.AccountName + "[VIP计划报表]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        case ReportMold.Province:
                            fileName = b.AccountName + "[VIP计划报表省域]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        case ReportMold.City:
                            fileName = b.AccountName + "[VIP计划报表城域]_" + DateTime.Now.ToString("yyyyMMdd");
                            break;
                        default:
                            break;
                    }
                    break;
                case BaseReportLevel.Group:
                    fileName = b.AccountName + "[VIP单元报表]_" + DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BaseReportLevel.Keyword:
                    fileName = b.AccountName + "[VIP关键词报表]_" + DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BaseReportLevel.Creative:
                    fileName = b.AccountName + "[VIP创意报表]_" + DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BaseReportLevel.QuerywordSum:
                    fileName = b.AccountName + "[VIP搜索词汇总]_" + DateTime.Now.ToString("yyyyMMdd");
                    break;
                default:
                    break;
            }
            return fileName;
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="akey"></param>
        /// <param name="list"></param>
        /// <param name="IDs"></param>
        /// <param name="fileFilter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportReportCommand(DBKey akey, List<string> list, List<long> IDs, BaseReportFileFilter fileFilter)
        {
            // Asks the user for a file first and only then starts the export under a progress
            // dialog. True means the dialog was shown; false means the user cancelled or setup
            // threw.
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//设定对话框打开目录是桌面
                // The suggested name can be empty for unlisted level and mold pairs, leaving the
                // user to type one.
                saveFileDialog.FileName = GetExportBaseReportFileName(fileFilter);
                // DefaultExt adds .csv when the user types a name without an extension, and the
                // single filter entry limits the listing to CSV files.
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "csv(带标题)|*.csv";
                saveFileDialog.RestoreDirectory = true;    //保存对话框是否记忆上次打开的目录  

                var result = saveFileDialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true goes on; closing
                // or cancelling the dialog gives false.
                if (result == true)
                {
                    // No CompleteEvent is attached here; the worker reports the outcome itself by
                    // message box.
                    TaskCommand taskCommand = new TaskCommand(new DBKey() { DBType = EDBType.Client, Key = fileFilter.AccountId.ToString() }, "导出历史报表", ExportReportDateCommand, ETaskType.Other, true);
                    TaskProgressBar taskBar = new TaskProgressBar(taskCommand, showDetail: true, showInterupt: false, showProgress: true);
                    // The worker reads these five values by position: database key, header titles,
                    // chosen path, IDs and filter. The database key comes from the caller, while
                    // the task's own key is rebuilt from the filter's account id.
                    taskBar.ShowDialog(akey, list, saveFileDialog.FileName, IDs, fileFilter);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Picks the CSV writer from mold and level and completes the task with a short status
        /// text. It then, through InvokeHelper, either asks the user whether to open the file or
        /// reports that no data was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportReportDateCommand(TaskCommand b, params object[] param)
        {
            try
            {
                DBKey aDbkey = param[0] as DBKey;
                List<string> title = param[1] as List<string>;
                string FilePath = param[2] as string;
                List<long> IDs = param[3] as List<long>;
                BaseReportFileFilter fileFilter = param[4] as BaseReportFileFilter;
                // Starts as true, so a level or mold with no case below skips writing and still
                // takes the success path.
                bool complateFlag = true;
                switch (fileFilter.ReportMold)
                {
                    // As in the download dispatch, only ImageTextLink branches on level; the other
                    // molds ignore it.
                    case ReportMold.ImageTextLink:
                        switch (fileFilter.ReportLevel)
                        {
                            case BaseReportLevel.Account:
                                complateFlag = ExportFileAccount(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                            case BaseReportLevel.Plan:
                                complateFlag = ExportFilePlan(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                            case BaseReportLevel.Group:
                                complateFlag = ExportFileGroup(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                            case BaseReportLevel.Keyword:
                                complateFlag = ExportFileKeyword(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                            case BaseReportLevel.Creative:
                                complateFlag = ExportFileTemplate(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                            case BaseReportLevel.QuerywordSum:
                                complateFlag = ExportFileQueryword(aDbkey, b, title, IDs, FilePath, fileFilter);
                                break;
                        }
                        break;
                    case ReportMold.InvalidClick:
                        complateFlag = ExportFileInvalidClick(aDbkey, b, title, IDs, FilePath, fileFilter);
                        break;
                    case ReportMold.Province:
                        complateFlag = ExportProvince(aDbkey, b, title, IDs, FilePath, fileFilter);
                        break;
                    case ReportMold.City:
                        complateFlag = ExporTCity(aDbkey, b, title, IDs, FilePath, fileFilter);
                        break;
                    default:
                        break;
                }

                // Each writer returns false only when the task was cancelled before the header or
                // an exception was logged while writing. Both cases are reported with the same
                // no-data message.
                if (complateFlag)
                {
                    // Complate is called before the question is shown, so the progress dialog can
                    // finish while the prompt is still open.
                    b.Complate(true, null, "完成");
                    InvokeHelper.Invoke(null, delegate ()
                    {
                        if (MessageDialog.Show("导出报表成功，要打开报表页面？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // UseShellExecute hands the path to the shell, which opens the CSV
                            // with whatever program is associated with the extension.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(FilePath) { UseShellExecute = true });
                        }
                    });
                }
                else
                {
                    b.Complate(false, null, "失败");
                    InvokeHelper.Invoke(null, delegate ()
                    {
                        MessageDialog.Show("没有查找到数据");
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the writers, such as reading a null filter or failing
                // to get the connection, are only logged here.
                ReportLog.Report.Print.Error("导出报表出现异常:" + ex);
            }
        }


        /// <summary>
        /// 导出账户报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileAccount(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Each writer follows the same steps: get the connection, create the file and write
            // the header. It then reads the IDs in batches and writes one row per record read,
            // reporting progress per row.
            bool complateFlag = true;
            // The connection is taken before the try, so a failure to get it is not caught here
            // and reaches the caller's catch instead.
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            // Progress is measured as rows written against the number of IDs, so the two line up
            // only when each ID yields exactly one row.
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                // FileMode.Create truncates an existing file. The using blocks dispose in reverse
                // order: the CSV writer goes first, then the stream writer and the file stream,
                // flushing buffered rows to disk.
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    // A cancel before the header returns false, leaving the newly created file
                    // without rows.
                    if (b.IsCancel) return false;
                    // The header comes from the caller, while each row's cells come from
                    // GetContentData, so both must list the columns in the same order for the file
                    // to line up.
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    // IDs are taken in sublists from SplitCollectionsByPer with
                    // ReportConfig.TaskCount, and each sublist gets its own select command.
                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // The select is limited to the account grid's shown columns, and the rows
                        // are handled inside the callback that GetDataReader invokes with the
                        // reader.
                        BAccountRpt.GetDataReader(BLLFactory.AccountRpt.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.Account.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                // This return leaves only the callback. The outer loop still moves
                                // on to the next batch, whose callback stops at its first row, and
                                // the method then returns true.
                                if (b.IsCancel)
                                    return;

                                // Each row is read into the storage model and copied into the view
                                // model, whose fields GetContentData turns into cells.
                                MAccountRpt model = new MAccountRpt();
                                BAccountRpt.ReaderToModel(_Reader, model);
                                VAccountRpt newModel = new VAccountRpt();
                                newModel.CopyNew(model);
                                // The account name column comes from the filter, not from the row.
                                newModel.VAccountName = filter.AccountName;
                                // A single-day filter writes each row's own date; a range writes
                                // the same start~end text on every row. Both use the current
                                // culture's short date pattern, so the text varies with machine
                                // settings.
                                if (filter.IsSingleDay)
                                    newModel.VDataRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterAccountHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                // The counter is raised after the row is written, so the reported
                                // value is the number of finished rows.
                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged through MyLog and reported as false. Rows already written
                // are flushed as the using blocks unwind, so a partial file remains.
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出计划报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFilePlan(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Same steps as the account export, with plan rows read through BPlan into MPlan and
            // VPlan and cells from CenterPlanHelper.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // The select is limited to the plan grid's shown columns, so this file's
                        // column set follows that grid.
                        BPlan.GetDataReader(BLLFactory.Plan.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.Plan.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MPlan model = new MPlan();
                                BPlan.ReaderToModel(_Reader, model);
                                VPlan newModel = new VPlan();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                // Same date rule as the account export: a row's own date for one
                                // day, the filter range otherwise.
                                if (filter.IsSingleDay)
                                    newModel.VDataRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterPlanHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出单元组报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileGroup(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Same steps again for groups, through BGroup with MGroup and VGroup and cells from
            // CenterGroupHelper.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // Rows are selected with the group grid's shown columns, so the column set
                        // can differ from the plan and account exports.
                        BGroup.GetDataReader(BLLFactory.Group.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.Group.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MGroup model = new MGroup();
                                BGroup.ReaderToModel(_Reader, model);
                                VGroup newModel = new VGroup();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                if (filter.IsSingleDay)
                                    newModel.VDataRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDataRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterGroupHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }


        /// <summary>
        /// 导出模板报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileTemplate(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Creative export: same steps through BTemplate with MTemplate and VTemplate, and
            // cells from CenterCreativeHelper.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        BTemplate.GetDataReader(BLLFactory.Template.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.Template.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MTemplate model = new MTemplate();
                                BTemplate.ReaderToModel(_Reader, model);
                                VTemplate newModel = new VTemplate();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                // The view model's date property here is VDateRange, not
                                // VDataRange as in the account, plan and group exports, though the
                                // rule is the same.
                                if (filter.IsSingleDay)
                                    newModel.VDateRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterCreativeHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出单词报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileKeyword(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Keyword export: same steps through BKeyword, MKeyword and VKeyword, with cells from
            // CenterKeywordHelper.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // The select uses the keyword grid's shown columns.
                        BKeyword.GetDataReader(BLLFactory.Keyword.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.Keyword.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MKeyword model = new MKeyword();
                                BKeyword.ReaderToModel(_Reader, model);
                                VKeyword newModel = new VKeyword();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                if (filter.IsSingleDay)
                                    newModel.VDateRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterKeywordHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出搜索词汇总报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileQueryword(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Search-word export, which, unlike the others, picks between two readers per batch
            // depending on whether the filter covers one day.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();
                    var columns = new List<SqlColumn>();
                    foreach (var i in title)
                    {
                        columns.Add(new SqlColumn { ColumnName = i });
                    }

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // A single day reads per-day rows through Queryword.OldGetSelectCommand
                        // with the grid's shown columns. A range reads summed rows through
                        // SumQueryword, which is given null in place of a column list.
                        if (filter.IsSingleDay)
                            BQueryword.GetDataReader(BLLFactory.Queryword.OldGetSelectCommand(conn, filter, subIDs, null, null, null,
                                DataGridConfig.Queryword.GridShowColumns.ToArray()), _querywordReader =>
                                {
                                    while (_querywordReader.Read())
                                    {
                                        if (b.IsCancel)
                                            return;

                                        VQueryword newModel = new VQueryword();
                                        MQueryword model = new MQueryword();
                                        // ReaderToModel receives the same column array that built
                                        // the command.
                                        BQueryword.ReaderToModel(_querywordReader, model, DataGridConfig.Queryword.GridShowColumns.ToArray());
                                        newModel.CopyNew(model);
                                        newModel.VAccountName = filter.AccountName;
                                        // Per-day rows always carry their own date, since this
                                        // branch runs only for single-day filters.
                                        newModel.VDateRange = model.RDate.ToShortDateString();

                                        ExportReport.SaveDataToCSV(CenterQuerywordHelper.GetContentData(newModel), _CsvWriter);
                                        _CsvWriter.NextRecord();

                                        _TaskCurrentCount++;
                                        b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                });
                        else
                            BQueryword.GetSumDataReader(BLLFactory.SumQueryword.OldGetSelectCommand(conn, filter, subIDs, null, null, null, null), _querywordReader =>
                            {
                                while (_querywordReader.Read())
                                {
                                    if (b.IsCancel)
                                        return;

                                    VQueryword newModel = new VQueryword();
                                    MSumQueryword model = new MSumQueryword();
                                    // Summed rows are read with ReaderSumToModel into
                                    // MSumQueryword and copied by CopySumNew, yet land in the same
                                    // VQueryword. Both branches therefore share one row layout
                                    // under one header.
                                    BQueryword.ReaderSumToModel(_querywordReader, model);
                                    newModel.CopySumNew(model);
                                    newModel.VAccountName = filter.AccountName;
                                    // Summed rows always carry the filter's range text.
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                    ExportReport.SaveDataToCSV(CenterQuerywordHelper.GetContentData(newModel), _CsvWriter);
                                    _CsvWriter.NextRecord();

                                    _TaskCurrentCount++;
                                    b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出无效点击报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportFileInvalidClick(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Invalid-click export: same steps through BInvalidClick with MInvalidClick and
            // VInvalidateClick, and cells from CenterInvalidateHelper.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        // The select uses the InvalidateReport grid's shown columns.
                        BInvalidClick.GetDataReader(BLLFactory.InvalidClick.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.InvalidateReport.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MInvalidClick model = new MInvalidClick();
                                BInvalidClick.ReaderToModel(_Reader, model);
                                VInvalidateClick newModel = new VInvalidateClick();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                if (filter.IsSingleDay)
                                    newModel.VDateRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                ExportReport.SaveDataToCSV(CenterInvalidateHelper.GetContentData(newModel), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出省域报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExportProvince(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // Province export: same steps through BAccountRegion, MAccountRegion and VRegion.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        BAccountRegion.GetDataReader(BLLFactory.AccountRegion.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.AccountRegion.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MAccountRegion model = new MAccountRegion();
                                BAccountRegion.ReaderToModel(_Reader, model);
                                VRegion newModel = new VRegion();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                if (filter.IsSingleDay)
                                    newModel.VDateRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                // Unlike the ImageTextLink exports, the region helper also
                                // receives the filter, so row cells can depend on it as well as on
                                // the row.
                                ExportReport.SaveDataToCSV(CenterRegionHelper.GetContentData(newModel, filter), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        /// <summary>
        /// 导出城域报表
        /// </summary>
        /// <param name="b"></param>
        /// <param name="IDs"></param>
        /// <param name="FilePath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ExporTCity(DBKey key, TaskCommand b, List<string> title, List<long> IDs, string FilePath, BaseReportFileFilter filter)
        {
            // City export: same steps through BCityReport, MCityReport and VCity.
            bool complateFlag = true;
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(key);
            int _TaskTotalCount = IDs.Count;
            int _TaskCurrentCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel) return false;
                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();

                    foreach (List<long> subIDs in TaskSplitHelper<long>.SplitCollectionsByPer(IDs, ReportConfig.TaskCount))
                    {
                        BCityReport.GetDataReader(BLLFactory.CityReport.GetSelectSingleCommand(conn, filter, subIDs, null, null, null, DataGridConfig.CityReport.GridShowColumns.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (b.IsCancel)
                                    return;

                                MCityReport model = new MCityReport();
                                BCityReport.ReaderToModel(_Reader, model);
                                VCity newModel = new VCity();
                                newModel.CopyNew(model);
                                newModel.VAccountName = filter.AccountName;
                                if (filter.IsSingleDay)
                                    newModel.VDateRange = model.RDate.ToShortDateString();
                                else
                                    newModel.VDateRange = filter.StartDate.ToShortDateString() + "~" + filter.EndDate.ToShortDateString();

                                // As for provinces, CenterCityHelper receives the filter alongside
                                // the row.
                                ExportReport.SaveDataToCSV(CenterCityHelper.GetContentData(newModel, filter), _CsvWriter);
                                _CsvWriter.NextRecord();

                                _TaskCurrentCount++;
                                b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                complateFlag = false;
                return complateFlag;
            }

            return complateFlag;
        }

        #endregion

        #region 单账户批量管理
        /// <summary>
        /// 刷新帐户报表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aGetDataSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MinAccountReportRefresh(DBKey aKey, Action<List<MAccountRpt>> aGetDataSource)
        {
            // Starts today's account report download with AsynExcute and no dialog; the caller
            // gets the rows only through aGetDataSource.
            try
            {
                TaskCommand taskCommand = new TaskCommand(aKey, "下载今日报表", MinAccountReportRefresh, ETaskType.Other, true);
                // The callback is the single argument and is read back as param[0].
                taskCommand.AsynExcute(aGetDataSource);
            }
            catch (Exception ex)
            {
                // Only failures while creating or starting the task reach here; download errors
                // are handled by the worker.
                MyLog.Log.Print.Error("刷新账户报表失败：" + ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void MinAccountReportRefresh(TaskCommand b, params object[] param)
        {
            // The list starts empty, so the callback always receives a non-null list, empty when
            // the download fails.
            List<MAccountRpt> _RptList = new List<MAccountRpt>();
            // An absent or wrongly typed argument gives null here, and the download then runs
            // without anyone receiving its result.
            Action<List<MAccountRpt>> aGetResult = param[0] as Action<List<MAccountRpt>>;

            try
            {
                // Start and end are both the current moment, so the download asks for today only.
                DateTime aData = System.DateTime.Now;
                DateTime eDate = System.DateTime.Now;

                // Whatever MinAccountReportManage returns replaces the empty list; on an exception
                // the empty list stays.
                _RptList = new MinAccountReportManage(b).Download(aData, eDate);

            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("获取账户报表失败：" + ex);
            }
            finally
            {
                // The callback runs in finally, on whatever thread executes the task, after
                // success and failure alike.
                if (aGetResult != null)
                    aGetResult(_RptList);
            }
        }
        #endregion

        #region 多账户刷新
        /// <summary>
        /// 刷新选中的单个报表（目前支持：帐号报表）
        /// </summary>
        /// <param name="aKeys"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RefreshSingeReport(List<DBKey> aKeys, Action<ConcurrentDictionary<long, List<MAccountRpt>>> aEditDataSource, Action RefreshReport)
        {
            // Refreshes today's account reports for several accounts in one background task, then
            // hands all results back at once.
            try
            {
                // The task is keyed by the first account even though it covers all of them. An
                // empty or null list throws here, is logged, and nothing starts.
                TaskCommand taskCommand = new TaskCommand(aKeys[0], "下载今日报表", RefreshSingeReport, ETaskType.Other, true);
                // Read back by position as the key list, the data-source callback and the refresh
                // callback.
                taskCommand.AsynExcute(aKeys, aEditDataSource, RefreshReport);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RefreshSingeReport(TaskCommand b, params object[] param)
        {
            List<DBKey> aKeys = param[0] as List<DBKey>;
            Action<ConcurrentDictionary<long, List<MAccountRpt>>> aEditDataSource = param[1] as Action<ConcurrentDictionary<long, List<MAccountRpt>>>;
            Action RefreshReport = param[2] as Action;
            // A ConcurrentDictionary is needed because Parallel.ForEach stores results from
            // several threads at once.
            ConcurrentDictionary<long, List<MAccountRpt>> _rptList = new ConcurrentDictionary<long, List<MAccountRpt>>();
            try
            {
                // Both dates are the current moment, so each account downloads today only.
                DateTime aData = System.DateTime.Now;
                DateTime eDate = System.DateTime.Now;
                Parallel.ForEach(aKeys, key =>
                {
                    // Each account gets its own TaskCommand built from its key with an empty
                    // title, not b, so these downloads run apart from the outer task.
                    var t = new MinAccountReportManage(new TaskCommand(key, string.Empty)).Download(aData, eDate);
                    // Results are keyed by the account id parsed from the key. Two keys with the
                    // same id overwrite each other, and only the last finished download remains.
                    _rptList[MyConvert.ToLong(key.Key)] = t;
                });
            }
            catch (Exception ex)
            {
                // Parallel.ForEach rethrows failures as one AggregateException after the running
                // iterations end. Entries already stored stay, so the callbacks may see results
                // for only some accounts.
                MyLog.Log.Print.Error(ex);
            }
            finally
            {
                // The data source is updated before RefreshReport runs, so the refresh sees the
                // new dictionary; both run even when downloads failed.
                if (aEditDataSource != null)
                    aEditDataSource(_rptList);
                if (RefreshReport != null)
                    RefreshReport();
            }
        }
        #endregion

        #region 刷新列表报表
        /// <summary>
        /// 刷新指定日期范围内的列表报表
        /// </summary>
        /// <param name="aMinReport"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MinReportRefresh(MinReportData aMinReport, TaskCommand.CompleteEventHandler aCompleteEvent)
        {
            // Loads account report rows for the given date range in the background; the rows
            // arrive through aCompleteEvent.
            try
            {
                // A null argument returns before any task exists, so aCompleteEvent is never
                // raised.
                if (null == aMinReport)
                    return;

                TaskCommand tCommand = new TaskCommand(aMinReport.Key, "刷新列表报表", MinReportRefresh, ETaskType.Other, true);
                tCommand.CompleteEvent += aCompleteEvent;
                // Start and end dates are boxed into the argument array and read back as param[0]
                // and param[1].
                tCommand.AsynExcute(aMinReport.StartDate, aMinReport.EndDate);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void MinReportRefresh(TaskCommand b, params object[] param)
        {
            List<MAccountRpt> _RptList = new List<MAccountRpt>();
            bool result = true;

            try
            {
                // The as cast to DateTime? unboxes a boxed DateTime and gives null for anything
                // else, which sends the worker down the early return.
                DateTime? aData = param[0] as DateTime?;
                DateTime? eDate = param[1] as DateTime?;

                if (!aData.HasValue || !eDate.HasValue)
                    return;

                _RptList = new MinAccountReportManage(b).Download(aData.Value, eDate.Value);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                result = false;
            }
            finally
            {
                // The result list always goes to CompleteEvent, as a failure when the download
                // throws. It is empty when the dates are missing or the download throws.
                b.Complate(result, _RptList);
            }
        }

        /// <summary>
        /// Exports rows already held in memory instead of querying the database. True means the
        /// progress dialog was shown; false means the user cancelled the save dialog or setup
        /// threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MinReportExport(List<string> aTitle, List<VAccountRpt> aRptList, MoudleAccountViewModel aMacc)
        {

            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//设定对话框打开目录是桌面
                // The suggested name is the account's display name, a fixed tag and today's date
                // as yyyyMMdd.
                saveFileDialog.FileName = aMacc.VAccountName + "[VIP帐户报表]_" + DateTime.Now.ToString("yyyyMMdd");
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "csv(带标题)|*.csv";
                saveFileDialog.RestoreDirectory = true;    //保存对话框是否记忆上次打开的目录  

                var result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    // The task key is built from the view model's account id.
                    TaskCommand taskCommand = new TaskCommand(new DBKey() { DBType = EDBType.Client, Key = aMacc.VAccountID.ToString() }, "刷新账户报表", MinReportExportDate, ETaskType.Other, true);
                    TaskProgressBar taskBar = new TaskProgressBar(taskCommand, showDetail: true, showInterupt: false, showProgress: true);
                    // Read back by position as header titles, file path and row list.
                    taskBar.ShowDialog(aTitle, saveFileDialog.FileName, aRptList);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the header and then one row per given view model, with cells from
        /// SameAccountGrid.GetContentData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void MinReportExportDate(TaskCommand b, params object[] param)
        {
            List<string> title = param[0] as List<string>;
            string FilePath = param[1] as string;
            List<VAccountRpt> rptList = param[2] as List<VAccountRpt>;

            // Progress counts against the number of rows passed in, so here it reaches the total
            // exactly when every row is written.
            int _TaskTotalCount = rptList.Count;
            int _TaskCurrentCount = 0;
            try
            {
                // As in the other exports, Create overwrites any existing file, and disposal
                // flushes the rows written so far.
                using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                using (var _StreamWrite = new StreamWriter(fs, CsvEncoding))
                using (CsvWriter _CsvWriter = new CsvWriter(_StreamWrite))
                {
                    if (b.IsCancel)
                        return;

                    ExportReport.SaveDataToCSV(title, _CsvWriter);
                    _CsvWriter.NextRecord();
                    foreach (VAccountRpt m in rptList)
                    {
                        // A cancel inside the loop returns through finally, leaving the rows
                        // written so far in the file.
                        if (b.IsCancel)
                            return;

                        ExportReport.SaveDataToCSV(SameAccountGrid.GetContentData(m), _CsvWriter);
                        _CsvWriter.NextRecord();

                        _TaskCurrentCount++;
                        b.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            finally
            {
                // Complate reports success here in every case, including after a cancel or a
                // logged exception. It passes b.Data, which this worker never sets.
                b.Complate(true, b.Data);
            }
        }
        #endregion
    }
}

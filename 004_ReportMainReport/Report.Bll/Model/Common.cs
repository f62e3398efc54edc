// The report program's keys, enums, filters and small models.
using System;
using Pro.Common;
using Report.Model.CommEnum;
using Report.Model.MReportClient;

namespace Report.Model.CommEnum
{
    /// <summary>
    /// Kinds of database for a DBKey. The only kind declared is Client.
    /// </summary>
    public enum EDBType
    {
        Client
    }

    public enum ETaskType
    {
        Other
    }
}

namespace Report.Model.CommonEnum
{
    public enum EDateType
    {
        /// <summary>
        /// AttachBinderData attaches each member's display text.
        /// </summary>
        [AttachBinderData("日期范围")] DateRange,
        [AttachBinderData("每日数据")] Daily,
        [AttachBinderData("周期对比")] Round
    }
}

namespace Report.Model.Common
{
    /// <summary>One database: its kind and key (the account id).</summary>
    public class DBKey
    {
        /// <summary>
        /// The kind of database that the key names.
        /// </summary>
        public EDBType DBType { get; set; }
        /// <summary>
        /// Read as the account id through MyConvert.ToLong by ReportManage.
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// Each Chinese member is an alias with the same underlying value as its English counterpart.
    /// Parsing either name yields the same level.
    /// </summary>
    public enum BaseReportLevel
    {
        Account, Plan, Group, Creative, Keyword, QuerywordSum,
        账户 = Account, 计划 = Plan, 组 = Group, 创意 = Creative, 关键词 = Keyword, 搜索词 = QuerywordSum
    }

    public enum ReportMold
    {
        /// <summary>
        /// Aliases work as in BaseReportLevel: each Chinese name shares its English counterpart's
        /// value.
        /// </summary>
        ImageTextLink, InvalidClick, Province, City,
        基础报告 = ImageTextLink, 无效点击 = InvalidClick, 省域 = Province, 城市 = City
    }

    /// <summary>Template styles: the platform's template kinds (ReportCommand) and the creative styles (BaseReport).</summary>
    public enum TemplateMold
    {
        /// <summary>
        /// All is the first member and has the value 0.
        /// </summary>
        All, 灰度模板, 蓝色模板, 红色模板, 浅灰模板, 文字标准模板, 文字内容微调剪辑模板, 文字重点醒目推荐模板, 文字富媒体模板, 文字活动推广模板,
        文字视频右悬停扩大促销气泡辅助信息, 文字简洁灰色模板, 文字双行简洁醒目大气多功能模板, 文字双行文字标题色随机模板, 文字简单顺序不重复模板, 文本链,
        文字通栏_0_3秒_底部悬停, 文字通栏_0_3秒_右侧弹出,
        无创意, Android, 重点街道, IOS, 手机号, 子链, 高级样式, 高级Android, 高级图片, 高级金牌皇冠, 高级Android多界面, 高级展台, 高级横幅,
        高级预约, 高级详情, 高级猎豹, 高级IOS, 高级IOS多界面
    }

    public enum DeviceType
    {
        PC, Mobile
    }

    public enum FileExtension
    {
        ExcelNew
    }

    /// <summary>
    /// GridConfig reads ReportLevel. At Account level, it drops every column whose field starts
    /// with "Plan".
    /// </summary>
    public class BaseReportFileFilter : ReportFileFilter
    {
        public DeviceType DeviceType;
        public ReportMold ReportMold;
        public BaseReportLevel ReportLevel;
        public TemplateMold templateMold;
        public bool IsSingleDay;
        public string AccountName;
    }

    public class MinReportData
    {
        /// <summary>
        /// The database of the account whose data is wanted, with the day range.
        /// </summary>
        public DBKey Key;
        public DateTime StartDate;
        public DateTime EndDate;
    }

    public class MoudleAccountViewModel
    {
        /// <summary>
        /// Holds an account id and its display name.
        /// </summary>
        public long VAccountID { get; set; }
        public string VAccountName { get; set; }
    }

    public class MAccountSelect
    {
        public long AccounID { get; set; }
        public string AccountName { get; set; }
        public string VName { get; set; }
        public string Common { get; set; }
        public string Remark { get; set; }
        public string ToolTipMessage { get; set; }
    }

    public static class CommonStrings
    {
        /// <summary>
        /// DateRangeLimitMessage takes two format arguments, {0} and {1}. UpgradeIsPayment passes
        /// its single argument through unchanged.
        /// </summary>
        public static string Common = "常用";
        public static string Tip_InterfaceDataErrorTip = "接口数据异常";
        public static string DateRangeLimitMessage = "当前版本的{0}有日期限制，升级后可使用更长的{1}。";
        public static string UpgradeIsPayment = "{0}";
        public static string UpgradeWebUrl = string.Empty;
        public static string UpgradeWebUrlDametrics = string.Empty;
        public static string UpgradeWebUrlFlowChart = string.Empty;
    }
}

namespace Report.Model.MReportClient
{
    public class ReportFileFilter
    {
        /// <summary>
        /// The account and the day range of a report file.
        /// </summary>
        public long AccountId;
        public DateTime StartDate;
        public DateTime EndDate;
    }

    /// <summary>A report file the platform keeps for an account.</summary>
    public class MReportFile
    {
        /// <summary>
        /// Describes one stored file: account, file name, level, covered days and creation time.
        /// </summary>
        public long AccountID;
        public string FileName;
        public string ReportLevel;
        public DateTime StartDate;
        public DateTime EndDate;
        public DateTime CreateTime;
    }
}

namespace Report.Model.Config
{
    public class PermissionConfig
    {
        public bool IsBaseReport;
    }
}

namespace Report.Model.Setting
{
    public class RemarkSetting
    {
        public long AccountID;
        public string Remark;
    }
}

namespace Report.Model.Report
{
    public class ChartKeywordModel
    {
        public string PlanName { get; set; }
        public string GroupName { get; set; }
        public string KeywordName { get; set; }
        public double AllCost { get; set; }
        public long AllViews { get; set; }
        public long AllClick { get; set; }
        public double Cost { get; set; }
        public long Views { get; set; }
        public long Click { get; set; }
        public double Cpc { get; set; }
    }
}

namespace Report.Model.SQL.Model
{
    /// <summary>
    /// ReaderToModel compares ColumnName with the model's field names, ignoring case.
    /// </summary>
    public class SqlColumn
    {
        public string ColumnName { get; set; }
    }
}

namespace Report.Model.Log
{
    public class MyLog
    {
        /// <summary>
        /// A shared instance. Print returns LogPrinter.Default on each access.
        /// </summary>
        public static readonly MyLog Log = new MyLog();

        public LogPrinter Print => LogPrinter.Default;
    }
}

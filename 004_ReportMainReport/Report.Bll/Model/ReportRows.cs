// Report rows by level (one table each in the account's database) and the account totals.
using System;

namespace Report.Model
{
    /// <summary>Account totals over a date range.</summary>
    public class AccountSevenCost
    {
        /// <summary>
        /// Filled by summing the stored account rows of the range. Cpc is Cost divided by Click,
        /// rounded to two places, or 0 when there are no clicks.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;
        public long Impression;
        public long Click;
        public double Cost;
        public double Cpc;
    }

    /// <summary>
    /// Holds two sets of totals side by side.
    /// </summary>
    public class GaiLanReport
    {
        public AccountSevenCost R_Report;
        public AccountSevenCost L_Report;
    }
}

namespace Report.Model.ReportDB
{
    /// <summary>A report row: its day and figures.</summary>
    public class MReportRow
    {
        /// <summary>
        /// The row's day. ReaderToModel always copies it, even when the columns it reads are
        /// limited.
        /// </summary>
        public DateTime RDate;
        public long Impression;
        public long Click;
        public double Cost;
        /// <summary>
        /// Cost per click, as the platform or the summing code sets it.
        /// </summary>
        public double Cpc;
    }

    public class MAccountRpt : MReportRow
    {
        public long AccountID;
        public string AccountName;
    }

    public class MPlan : MReportRow
    {
        public long PlanID;
        public string PlanName;
    }

    /// <summary>
    /// Each level extends the one above it. A group row carries its plan's id and name, and a
    /// keyword row carries both plan and group.
    /// </summary>
    public class MGroup : MPlan
    {
        public long GroupID;
        public string GroupName;
    }

    public class MKeyword : MGroup
    {
        public long KeywordID;
        public string Keyword;
    }

    public class MTemplate : MGroup
    {
        public long TemplateID;
        /// <summary>
        /// TemplateReportManage compares this with its templateType filter.
        /// </summary>
        public int TemplateType;
        public string Title;
    }

    public class MQueryword : MKeyword
    {
        public string Queryword;
    }

    /// <summary>A queryword summed over StartDate..EndDate (RDate = StartDate).</summary>
    public class MSumQueryword : MQueryword
    {
        /// <summary>
        /// The summed range. The row's RDate equals StartDate.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;
    }

    /// <summary>
    /// Keeps the platform's click count before filtering, and the clicks and cost that were
    /// filtered.
    /// </summary>
    public class MInvalidClick : MReportRow
    {
        public long AccountID;
        public long BeforeFilterClick;
        public long FilterClick;
        public double FilterCost;
    }

    public class MAccountRegion : MPlan
    {
        public long ProvinceID;
        public string ProvinceName;
    }

    /// <summary>
    /// Extends MAccountRegion, so a city row also carries its province and plan.
    /// </summary>
    public class MCityReport : MAccountRegion
    {
        public long CityID;
        public string CityName;
    }
}

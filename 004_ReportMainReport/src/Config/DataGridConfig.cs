// The columns each report panel shows and exports: a title and the row field it comes from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Report.MainReport.Model;
using Report.Model.Common;
using Report.Model.SQL.Model;

namespace Report.MainReport.Config
{
    /// <summary>
    /// Pairs column titles with the public fields of a view row type. These are used for both the
    /// on-screen grid and the CSV export.
    /// </summary>
    public class GridConfig
    {
        /// <summary>
        /// The view row type. GetContentData reads its fields by reflection, and DataGridConfig.Of
        /// looks configs up by it.
        /// </summary>
        public readonly Type ViewType;
        public readonly List<string> Titles;
        public readonly List<string> Fields;
        /// <summary>The stored columns the panel reads (the view-only fields are skipped by the query).</summary>
        public readonly List<SqlColumn> GridShowColumns;

        /// <param name="aColumns">"标题:Field" pairs.</param>
        public GridConfig(Type aViewType, params string[] aColumns)
        {
            ViewType = aViewType;
            // Each pair is split at ':', for example "展现:Impression" into the title 展现 and the
            // field Impression. An entry without ':' throws at index 1.
            Titles = aColumns.Select(c => c.Split(':')[0]).ToList();
            Fields = aColumns.Select(c => c.Split(':')[1]).ToList();
            // Fields starting with "V", such as VAccountName, are left out of the stored columns.
            GridShowColumns = Fields.Where(f => !f.StartsWith("V")).Select(f => new SqlColumn { ColumnName = f }).ToList();
        }

        /// <summary>A region or city report at account level has no plan columns.</summary>
        private bool Shown(int i, BaseReportFileFilter aFilter)
        {
            // A column is shown when there is no filter, when the level is not Account, or when
            // its field does not start with "Plan". At Account level, this drops PlanID and
            // PlanName.
            return aFilter == null || aFilter.ReportLevel != BaseReportLevel.Account || !Fields[i].StartsWith("Plan");
        }

        public List<string> GetTitles(BaseReportFileFilter aFilter)
        {
            // Titles use the same index rule as GetContentData, so each title stays above its
            // cell.
            return Titles.Where((t, i) => Shown(i, aFilter)).ToList();
        }

        /// <summary>The row's cells in column order: numbers in invariant form, money with two decimals.</summary>
        public List<string> GetContentData(object aRow, BaseReportFileFilter aFilter)
        {
            var cells = new List<string>();
            for (int i = 0; i < Fields.Count; i++)
            {
                if (!Shown(i, aFilter)) continue;
                // Only public instance fields are found. A name with no such field makes GetField
                // return null, and GetValue then throws.
                object value = ViewType.GetField(Fields[i], BindingFlags.Public | BindingFlags.Instance).GetValue(aRow);
                // A double is written with two decimals, so 12.5 becomes "12.50". Other values use
                // invariant formatting, so 1234 becomes "1234" with no group separator.
                cells.Add(value is double d ? d.ToString("0.00", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
            }
            return cells;
        }
    }

    public static class DataGridConfig
    {
        /// <summary>
        /// The four metric columns shared by most configs, always placed last.
        /// </summary>
        private const string Impression = "展现:Impression", Click = "点击:Click", Cost = "消费:Cost", Cpc = "平均点击价格:Cpc";

        public static readonly GridConfig Account = new GridConfig(typeof(VAccountRpt), "日期:VDataRange", "账户:VAccountName", "账户ID:AccountID", Impression, Click, Cost, Cpc);
        public static readonly GridConfig Plan = new GridConfig(typeof(VPlan), "日期:VDataRange", "账户:VAccountName", "计划ID:PlanID", "计划:PlanName", Impression, Click, Cost, Cpc);
        public static readonly GridConfig Group = new GridConfig(typeof(VGroup), "日期:VDataRange", "账户:VAccountName", "计划:PlanName", "单元ID:GroupID", "单元:GroupName", Impression, Click, Cost, Cpc);
        public static readonly GridConfig Template = new GridConfig(typeof(VTemplate), "日期:VDateRange", "账户:VAccountName", "计划:PlanName", "单元:GroupName", "创意ID:TemplateID", "创意类型:TemplateType", "标题:Title", Impression, Click, Cost, Cpc);
        public static readonly GridConfig Keyword = new GridConfig(typeof(VKeyword), "日期:VDateRange", "账户:VAccountName", "计划:PlanName", "单元:GroupName", "关键词ID:KeywordID", "关键词:Keyword", Impression, Click, Cost, Cpc);
        public static readonly GridConfig Queryword = new GridConfig(typeof(VQueryword), "日期:VDateRange", "账户:VAccountName", "计划:PlanName", "单元:GroupName", "关键词:Keyword", "搜索词:Queryword", Impression, Click, Cost, Cpc);
        public static readonly GridConfig InvalidateReport = new GridConfig(typeof(VInvalidateClick), "日期:VDateRange", "账户:VAccountName", "过滤前点击:BeforeFilterClick", "过滤点击:FilterClick", "过滤金额:FilterCost");
        public static readonly GridConfig AccountRegion = new GridConfig(typeof(VRegion), "日期:VDateRange", "账户:VAccountName", "计划ID:PlanID", "计划:PlanName", "省份:ProvinceName", Impression, Click, Cost, Cpc);
        public static readonly GridConfig CityReport = new GridConfig(typeof(VCity), "日期:VDateRange", "账户:VAccountName", "计划ID:PlanID", "计划:PlanName", "省份:ProvinceName", "城市:CityName", Impression, Click, Cost, Cpc);

        /// <summary>
        /// Keyed by ViewType. A second config with the same view type would make ToDictionary throw
        /// while the class initializes.
        /// </summary>
        private static readonly Dictionary<Type, GridConfig> byView = new[] { Account, Plan, Group, Template, Keyword, Queryword, InvalidateReport, AccountRegion, CityReport }.ToDictionary(c => c.ViewType);

        /// <summary>The columns of a view row type.</summary>
        public static GridConfig Of(Type aViewType)
        {
            // A view type without a config throws KeyNotFoundException.
            return byView[aViewType];
        }
    }
}

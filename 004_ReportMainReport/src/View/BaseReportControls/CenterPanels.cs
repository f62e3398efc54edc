// The report panels of BaseReport (one grid each) and their helpers: load the stored rows of a filter, show them, export them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Report.Bll;
using Report.Bll.ReportDB;
using Report.MainReport.Command;
using Report.MainReport.Config;
using Report.MainReport.Log;
using Report.MainReport.Model;
using Report.Model.CommEnum;
using Report.Model.Common;
using Report.Model.ReportDB;
using Report.Model.SQL.Model;

namespace Report.MainReport.View.BaseReportControls
{
    public class CenterPanel : UserControl
    {
        public readonly DataGrid Grid_Report = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, CanUserAddRows = false, HeadersVisibility = DataGridHeadersVisibility.Column };
        protected readonly DockPanel DockRoot = new DockPanel();

        public CenterPanel()
        {
            DockRoot.Children.Add(Grid_Report);
            Content = DockRoot;
        }

        /// <summary>Shows the rows (cells in title order); nothing when titles is null.</summary>
        public void ShowRows(List<string> titles, List<List<string>> rows)
        {
            Grid_Report.ItemsSource = null;
            Grid_Report.Columns.Clear();
            if (titles == null) return;
            for (int i = 0; i < titles.Count; i++)
                Grid_Report.Columns.Add(new DataGridTextColumn { Header = titles[i], Binding = new Binding("[" + i + "]") });
            Grid_Report.ItemsSource = rows;
        }
    }

    /// <summary>A panel of a region, city or invalid-click report: the plan row and the city text show by level.</summary>
    public class CenterAreaPanel : CenterPanel
    {
        public readonly Grid Grid_PlanId = new Grid { Visibility = Visibility.Collapsed, Margin = new Thickness(4) };
        public readonly TextBlock TextBlock_City = new TextBlock { Text = "按城市分列", Visibility = Visibility.Collapsed, Margin = new Thickness(4) };

        public CenterAreaPanel()
        {
            Grid_PlanId.Children.Add(new TextBlock { Text = "按推广计划分列" });
            var top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(Grid_PlanId);
            top.Children.Add(TextBlock_City);
            DockPanel.SetDock(top, Dock.Top);
            DockRoot.Children.Insert(0, top);
        }
    }

    public class CenterAccount : CenterPanel { }
    public class CenterPlan : CenterPanel { }
    public class CenterGroup : CenterPanel { }
    public class CenterCreative : CenterPanel { }
    public class CenterKeyword : CenterPanel { }
    public class CenterQueryword : CenterPanel { }
    public class CenterInvalidate : CenterAreaPanel { }
    public class CenterRegion : CenterAreaPanel { }
    public class CenterCity : CenterAreaPanel { }

    /// <summary>The helper of one panel: TM is the stored row, TV its view row.</summary>
    public class CenterHelper<TPanel, TM, TV> where TPanel : CenterPanel where TM : MReportRow, new() where TV : TM, new()
    {
        private static readonly FieldInfo NameField = typeof(TV).GetField("VAccountName");
        private static readonly FieldInfo DateField = typeof(TV).GetField("VDataRange") ?? typeof(TV).GetField("VDateRange");
        protected static GridConfig Config => DataGridConfig.Of(typeof(TV));

        protected readonly TPanel Panel;
        protected readonly DReport<TM> Table;
        /// <summary>The rows shown, kept for the export's ids.</summary>
        public List<TV> Rows = new List<TV>();

        public CenterHelper(TPanel aPanel, DReport<TM> aTable)
        {
            Panel = aPanel;
            Table = aTable;
        }

        public static List<string> GetContentData(TV aRow)
        {
            return Config.GetContentData(aRow, null);
        }

        public static List<string> GetContentData(TV aRow, BaseReportFileFilter aFilter)
        {
            return Config.GetContentData(aRow, aFilter);
        }

        protected static DBKey KeyOf(BaseReportFileFilter aFilter)
        {
            return new DBKey { DBType = EDBType.Client, Key = aFilter.AccountId.ToString() };
        }

        /// <summary>The view row of a stored row, named and dated as the export dates it.</summary>
        protected static TV ToView(TM aRow, BaseReportFileFilter aFilter, bool aOwnDate)
        {
            var v = new TV();
            ViewCopy.Copy(aRow, v);
            NameField.SetValue(v, aFilter.AccountName);
            DateField.SetValue(v, aOwnDate ? aRow.RDate.ToShortDateString() : aFilter.StartDate.ToShortDateString() + "~" + aFilter.EndDate.ToShortDateString());
            return v;
        }

        /// <summary>The stored rows of the filter's account and dates, with their key for the export.</summary>
        protected virtual List<TV> Read(BaseReportFileFilter aFilter)
        {
            var rows = new List<TV>();
            var command = Table.GetSelectSingleCommand(BLLManager.BLLFactory.DBManager.DbCon.GetConn(KeyOf(aFilter)), aFilter, null, null, null, null, Config.GridShowColumns.Concat(new[] { new SqlColumn { ColumnName = Table.KeyColumn } }).ToArray());
            BReport<TM>.GetDataReader(command, reader =>
            {
                while (reader.Read())
                {
                    var m = new TM();
                    BReport<TM>.ReaderToModel(reader, m);
                    rows.Add(ToView(m, aFilter, aFilter.IsSingleDay));
                }
            });
            return rows;
        }

        /// <summary>Reads the filter's rows (on any thread) and shows them on the panel's thread.</summary>
        public void LoadDataByFilter(BaseReportFileFilter aFilter)
        {
            try
            {
                List<TV> rows = Read(aFilter);
                List<List<string>> cells = rows.Select(r => GetContentData(r, aFilter)).ToList();
                Rows = rows;
                InvokeHelper.Invoke(Panel, () => Panel.ShowRows(Config.GetTitles(aFilter), cells));
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        /// <summary>Exports the shown rows' ids for the filter to a CSV file.</summary>
        public void Export(BaseReportFileFilter aFilter)
        {
            try
            {
                FieldInfo key = DReport<TM>.FieldMap[Table.KeyColumn];
                List<long> ids = Rows.Select(r => Convert.ToInt64(key.GetValue(r))).Distinct().ToList();
                ReportCommand.ExportReportCommand(KeyOf(aFilter), Config.GetTitles(aFilter), ids, aFilter);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        public void ToClearDisplayCenter()
        {
            Rows = new List<TV>();
            InvokeHelper.Invoke(Panel, () => Panel.ShowRows(null, null));
        }
    }

    public class CenterAccountHelper : CenterHelper<CenterAccount, MAccountRpt, VAccountRpt> { public CenterAccountHelper(CenterAccount p) : base(p, BLLManager.BLLFactory.AccountRpt) { } }
    public class CenterPlanHelper : CenterHelper<CenterPlan, MPlan, VPlan> { public CenterPlanHelper(CenterPlan p) : base(p, BLLManager.BLLFactory.Plan) { } }
    public class CenterGroupHelper : CenterHelper<CenterGroup, MGroup, VGroup> { public CenterGroupHelper(CenterGroup p) : base(p, BLLManager.BLLFactory.Group) { } }
    public class CenterCreativeHelper : CenterHelper<CenterCreative, MTemplate, VTemplate> { public CenterCreativeHelper(CenterCreative p) : base(p, BLLManager.BLLFactory.Template) { } }
    public class CenterKeywordHelper : CenterHelper<CenterKeyword, MKeyword, VKeyword> { public CenterKeywordHelper(CenterKeyword p) : base(p, BLLManager.BLLFactory.Keyword) { } }
    public class CenterInvalidateHelper : CenterHelper<CenterInvalidate, MInvalidClick, VInvalidateClick> { public CenterInvalidateHelper(CenterInvalidate p) : base(p, BLLManager.BLLFactory.InvalidClick) { } }
    public class CenterRegionHelper : CenterHelper<CenterRegion, MAccountRegion, VRegion> { public CenterRegionHelper(CenterRegion p) : base(p, BLLManager.BLLFactory.AccountRegion) { } }
    public class CenterCityHelper : CenterHelper<CenterCity, MCityReport, VCity> { public CenterCityHelper(CenterCity p) : base(p, BLLManager.BLLFactory.CityReport) { } }

    /// <summary>Querywords: per day from the daily table, summed from the table of the exact range.</summary>
    public class CenterQuerywordHelper : CenterHelper<CenterQueryword, MQueryword, VQueryword>
    {
        public CenterQuerywordHelper(CenterQueryword p) : base(p, BLLManager.BLLFactory.Queryword) { }

        protected override List<VQueryword> Read(BaseReportFileFilter aFilter)
        {
            if (aFilter.IsSingleDay) return base.Read(aFilter);
            var rows = new List<VQueryword>();
            var command = BLLManager.BLLFactory.SumQueryword.OldGetSelectCommand(BLLManager.BLLFactory.DBManager.DbCon.GetConn(KeyOf(aFilter)), aFilter, null, null, null, null, null);
            BQueryword.GetSumDataReader(command, reader =>
            {
                while (reader.Read())
                {
                    var m = new MSumQueryword();
                    BQueryword.ReaderSumToModel(reader, m);
                    rows.Add(ToView(m, aFilter, false));
                }
            });
            return rows;
        }
    }
}

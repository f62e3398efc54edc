// BaseReport's start: the XAML, then its handlers wired in code (after InitializeComponent, so no Checked fires half-built).
using System;
using System.Windows;
using System.Windows.Controls;
using Report.MainReport.Log;

namespace Report.MainReport.View.BaseReportControls
{
    public partial class BaseReport
    {
        public BaseReport()
        {
            InitializeComponent();
            // Once: a tab re-attaching the control raises Loaded again, which would drop the shown rows' helpers.
            RoutedEventHandler loaded = null;
            loaded = (s, e) => { Loaded -= loaded; Guard(() => BaseReport_Loaded()); };
            Loaded += loaded;
            Wire(ChosedLevel, OnChosedLevelSelected);
            Wire(ChosedCreative, OnChosedCreativeselected);
            Wire(ReportType, OnReportTypeSelected);
            Button_CreateReport.Click += (s, e) => Guard(() => ButtonExport_Click(s, e));
            Button_Export.Click += (s, e) => Guard(() => ExportFile_Click(s, e));
            brAccountList.SelectionChanged = AccountList_OnAccountSelectionChanged;
            // The first level (账户) is checked by the XAML: set the rows it shows.
            OnChosedLevelSelected(AccountLevel, new RoutedEventArgs());
        }

        private static void Wire(Panel aGroup, RoutedEventHandler aHandler)
        {
            foreach (var child in aGroup.Children)
                if (child is RadioButton radio)
                    radio.Checked += (s, e) => Guard(() => aHandler(s, e));
        }

        private static void Guard(Action aAction)
        {
            try
            {
                aAction();
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }
    }
}

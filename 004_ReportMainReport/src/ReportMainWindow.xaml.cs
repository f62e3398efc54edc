using System;
using System.Windows;
using System.Windows.Controls;
using Report.MainReport.Controls;
using Report.MainReport.Log;
using Report.Model.CommEnum;
using Report.Model.CommonEnum;
using Report.Model.Common;

namespace Report.MainReport
{
    /// <summary>The report program's window: the base report, and the top keywords of the account it picked.</summary>
    public partial class ReportMainWindow : Window
    {
        public ReportMainWindow()
        {
            InitializeComponent();
            TabControl_Main.SelectionChanged += TabControl_Main_SelectionChanged;
            baseReport.brAccountList.SelectionChanged += id => keywordTop.ClearDataSource();
            MenuItem_DateRange.Click += MenuItem_DateRange_Click;
        }

        /// <summary>Opening the keyword tab loads the picked account's top keywords for the base report's dates.</summary>
        private void TabControl_Main_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.Source != TabControl_Main || !TabItem_KeywordTop.IsSelected) return;
                MAccountSelect account = baseReport.brAccountList.GetSelectAccount();
                if (account == null)
                {
                    keywordTop.ClearDataSource();
                    return;
                }
                keywordTop.LoadDataSource(new DBKey { DBType = EDBType.Client, Key = account.AccounID.ToString() }, baseReport.baseReport_Date.SelectedStartDate, baseReport.baseReport_Date.SelectedEndDate);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        private void MenuItem_DateRange_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new DateRangeLimit(EDateType.DateRange) { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }
    }
}

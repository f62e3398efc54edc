using System.Windows;
using Report.MainReport.Manage;
using Report.MainReport.View.BaseReportControls;
using Report.Model.Config;

namespace Report.MainReport
{
    public partial class App : Application
    {
        public App()
        {
            // The base-report permission comes from the licence stand-in, which refuses.
            BaseReport.GetPermission = () => new PermissionConfig { IsBaseReport = CheckManager.GeneralCheck() };
        }
    }
}

/*
 * Drives a WPF report panel in which radio-button groups choose a report level, a report type, a
 * creative template and summed or per-day output. The handlers keep those groups consistent by
 * showing, hiding and pre-checking buttons as other choices change. A generate click checks
 * permission and the selected account's login, then reads the checked buttons into the level,
 * mold, template and single-day fields. It then switches the visible display panel and starts a
 * download whose callback loads the result into one of nine display helpers. An export click
 * rebuilds a filter from the same fields and hands it to the matching helper; the helpers are
 * created in BaseReport_Loaded and must exist before either click or an account change reaches
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Report.Model;
using Report.Model.Common;
using Report.Bll;
using Report.Model.Config;
using Report.MainReport.Command;
using Report.MainReport.Log;
using Report.MainReport.Controls;
using Report.MainReport.Manage;
using Report.ExControls.Windows;
using Pro.PlatformShenma;
using Report.ExControls.Controls.Date;

namespace Report.MainReport.View.BaseReportControls
{
    /// <summary>
    /// Interaction logic for BaseReport.xaml
    /// </summary>
    public partial class BaseReport : UserControl
    {
        #region 数据成员

        /// <summary>
        /// Set to the selected account's id on each generate click that passes the permission and
        /// login checks.
        /// </summary>
        private long currentAccountId;
        // 基础报告设备类型
        private DeviceType BaseDeviceType = DeviceType.PC;
        // 基础报告等级
        private BaseReportLevel BaseReportLevel;
        // 基础报告模板
        private TemplateMold BaseTemplateMold;
        // 基础报告是否为单天类型
        private bool isSingleReport = false;
        // 报表类型
        private ReportMold ReportMold;
        // 获取权限控制的获取方法
        public static Func<PermissionConfig> GetPermission;
        // 当前选择的账户
        private MAccountSelect selectAcc;
        // 展示中心的具体实现类
        private CenterAccountHelper displayCenterAccount;
        /// <summary>
        /// Receives every filter whose ReportMold is 省域, whatever its level, both for loading in
        /// Export_Complete and for exporting in ExportFile_Click.
        /// </summary>
        private CenterRegionHelper displayCenterRegion;
        /// <summary>
        /// Receives every filter whose ReportMold is 城市, whatever its level.
        /// </summary>
        private CenterCityHelper displayCenterCity;
        /// <summary>
        /// Receives every filter whose ReportMold is 无效点击, whatever its level.
        /// </summary>
        private CenterInvalidateHelper displayCenterInvalid;
        /// <summary>
        /// This helper and the next four serve ReportMold.基础报告 only, chosen by BaseReportLevel 计划,
        /// 组, 创意, 关键词 and 搜索词 in that order.
        /// </summary>
        private CenterPlanHelper displayCenterPlan;
        private CenterGroupHelper displayCenterGroup;
        private CenterCreativeHelper displayCenterCreative;
        private CenterKeywordHelper displayCenterKeyword;
        private CenterQuerywordHelper displayCenterQueryword;

        #endregion

        #region 事件方法

        #region 加载事件
                        
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <remarks></remarks>
        private void BaseReport_Loaded()
        {
            HotkeyManager.LoadConfig("");
            // Sets the date control's end date to today at midnight local time; the start date is
            // left as the control provides it.
            baseReport_Date.EndDate = DateTime.Now.Date;
            // Each helper is given the panel it fills. ExportFile_Click, Export_Complete and
            // AccountList_OnAccountSelectionChanged dereference these fields, so this method must
            // run before any of them.
            displayCenterAccount = new CenterAccountHelper(AccountPanel);
            displayCenterRegion = new CenterRegionHelper(RegionPanel);
            displayCenterCity = new CenterCityHelper(CityPanel);
            displayCenterInvalid = new CenterInvalidateHelper(InvalidPanel);
            displayCenterPlan = new CenterPlanHelper(PlanPanel);
            displayCenterGroup = new CenterGroupHelper(GroupPanel);
            displayCenterCreative = new CenterCreativeHelper(CreativePanel);
            displayCenterKeyword = new CenterKeywordHelper(KeywordPanel);
            displayCenterQueryword = new CenterQuerywordHelper(QuerywordPanel);
        }

        #endregion

        #region 选择事件
        /// <summary>
        /// 选择报告层级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChosedLevelSelected(object sender, System.Windows.RoutedEventArgs e)
        {
            // The branch is picked by the sender's control name; a name not listed below leaves
            // every group as it is.
            string name = (sender as RadioButton).Name;
            switch (name)
            {
                case "AccountLevel":
                    {
                        // Account level allows all report types: the parameterless overload shows
                        // every type button, closes the creative pickers and shows the summing
                        // options.
                        NoSupportReport();
                        break;
                    }
                case "PlanLevel":
                    {
                        // Plan level hides only the invalid-click type, which matches
                        // ChangeDisplayCenter having plan cases for the data, province and city
                        // molds but none for invalid clicks.
                        NoSupportReport(new List<string> { "InvalidClickReport" });
                        MechanismTypeChosed(false);
                        SetIsSingleDay(true);
                        break;
                    }
                case "CreativeLevel":
                    {
                        // Creative level hides the district and invalid-click types and is the
                        // only level that opens the creative type picker, whose choice
                        // GetReportLevel later turns into BaseTemplateMold.
                        NoSupportReport(new List<string> { "DistrictReport", "InvalidClickReport" });
                        MechanismTypeChosed(true);
                        SetIsSingleDay(true);
                        break;
                    }
                // These three levels share one setup: district and invalid-click reports are
                // hidden, only the remaining types stay visible, and the creative pickers are
                // closed.
                case "GroupLevel":
                case "KeyWordLevel":
                case "QuerywordLevel":
                    {
                        NoSupportReport(new List<string> { "DistrictReport", "InvalidClickReport" });
                        MechanismTypeChosed(false);
                        SetIsSingleDay(true);
                        break;
                    }
            }
        }

        /// <summary>
        /// 选中创意类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChosedCreativeselected(object sender, System.Windows.RoutedEventArgs e)
        {
            // Keeps the attach and senior creative groups mutually exclusive: the chosen group is
            // shown with its first button checked, and the other group is hidden and cleared. Both
            // branches also require the sender to be checked, so an unchecking event, or any other
            // creative button, lands in the last branch.
            if (sender is RadioButton)
            {
                var radio = sender as RadioButton;

                if (radio.Name.Equals("attachCreative") && radio.IsChecked == true)
                {
                    QueryCreative.Visibility = System.Windows.Visibility.Visible;
                    AttachCreative.Visibility = System.Windows.Visibility.Visible;
                    SeniorCreative.Visibility = System.Windows.Visibility.Collapsed;
                    // Every button in the group is made visible and unchecked before the first one
                    // is checked, so entering this branch resets the group to its first option in
                    // child order. The group must hold at least one RadioButton for rbs[0] to
                    // exist.
                    List<RadioButton> rbs = new List<RadioButton>();
                    foreach (var control in AttachCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            var tmpRB = control as RadioButton;
                            tmpRB.Visibility = System.Windows.Visibility.Visible;
                            tmpRB.IsChecked = false;
                            rbs.Add(tmpRB);
                        }
                    }
                    rbs[0].IsChecked = true;
                    // The senior buttons are unchecked so no earlier senior choice stays checked
                    // while its group is hidden.
                    foreach (var control in SeniorCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                }
                else if (radio.Name.Equals("seniorCreative") && radio.IsChecked == true)
                {
                    // Mirror of the attach branch with the roles of the two groups swapped: senior
                    // is shown and reset to its first button, and attach is hidden and cleared.
                    QueryCreative.Visibility = System.Windows.Visibility.Visible;
                    AttachCreative.Visibility = System.Windows.Visibility.Collapsed;
                    SeniorCreative.Visibility = System.Windows.Visibility.Visible;
                    List<RadioButton> rbs = new List<RadioButton>();
                    foreach (var control in SeniorCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            var tmpRB = control as RadioButton;
                            tmpRB.Visibility = System.Windows.Visibility.Visible;
                            tmpRB.IsChecked = false;
                            rbs.Add(tmpRB);
                        }
                    }
                    rbs[0].IsChecked = true;
                    foreach (var control in AttachCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                }
                else
                {
                    // Reached for the normal creative button or an unchecked sender: all three
                    // creative panels collapse and both sub-groups are cleared, so GetReportLevel
                    // maps the normal choice to TemplateMold.无创意 with no sub-choice left checked.
                    QueryCreative.Visibility = System.Windows.Visibility.Collapsed;
                    AttachCreative.Visibility = System.Windows.Visibility.Collapsed;
                    SeniorCreative.Visibility = System.Windows.Visibility.Collapsed;
                    foreach (var control in AttachCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                    foreach (var control in SeniorCreative.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 选择报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportTypeSelected(object sender, System.Windows.RoutedEventArgs e)
        {
            // District reports need a province-or-city choice, invalid-click reports are forced to
            // the summed form, and every other type restores the default layout of both groups.
            if (sender is RadioButton)
            {
                var radio = sender as RadioButton;

                if (radio.Name.Equals("DistrictReport") && radio.IsChecked == true)
                {
                    ProvinceAndCity.Visibility = System.Windows.Visibility.Visible;
                    // The first RadioButton in ProvinceAndCity child order is checked as the
                    // default; GetReportMold later reads the checked one to choose 省域 or 城市. The
                    // group must contain at least one RadioButton for rbs[0].
                    List<RadioButton> rbs = new List<RadioButton>();
                    foreach (var control in ProvinceAndCity.Children)
                    {
                        if (control is RadioButton)
                        {
                            var tmpRB = control as RadioButton;
                            rbs.Add(tmpRB);
                        }
                    }
                    rbs[0].IsChecked = true;
                    // District reports allow both summed and per-day output, so every summing
                    // button is shown again.
                    foreach (var control in IsSingleDay.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                else if (radio.Name.Equals("InvalidClickReport") && radio.IsChecked == true)
                {
                    // The province/city choice is used only by district reports, so it is hidden
                    // and unchecked here.
                    ProvinceAndCity.Visibility = System.Windows.Visibility.Collapsed;
                    foreach (var control in ProvinceAndCity.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                    // All summing buttons are collapsed except SumDays, which is shown and
                    // checked, so an invalid-click report is generated with isSingleReport false.
                    // ButtonExport_Click reads only visible buttons, so a hidden SingleDays button
                    // is ignored even if still checked.
                    foreach (var control in IsSingleDay.Children)
                    {
                        if (control is RadioButton)
                        {
                            var tmpRB = control as RadioButton;
                            tmpRB.Visibility = System.Windows.Visibility.Collapsed;
                            if (tmpRB.Name.Equals("SumDays"))
                            {
                                tmpRB.Visibility = System.Windows.Visibility.Visible;
                                tmpRB.IsChecked = true;
                            }
                        }
                    }
                }
                else
                {
                    // Any other type hides and clears the province/city choice and shows every
                    // summing button again, undoing the invalid-click restriction.
                    ProvinceAndCity.Visibility = System.Windows.Visibility.Collapsed;
                    foreach (var control in ProvinceAndCity.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).IsChecked = false;
                        }
                    }
                    foreach (var control in IsSingleDay.Children)
                    {
                        if (control is RadioButton)
                        {
                            (control as RadioButton).Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
        }


        #endregion

        #region 报告逻辑方法

        /// <summary>
        /// 不支持报告
        /// </summary>
        private void NoSupportReport()
        {
            // An empty list hides no report type, so all are shown and the first visible one is
            // checked. The creative pickers are then closed and the summing options opened, the
            // same two calls the other level branches make after their own overload call.
            List<string> types = new List<string>();
            NoSupportReport(types);
            MechanismTypeChosed(false);
            SetIsSingleDay(true);
        }

        /// <summary>
        /// 不支持报告
        /// </summary>
        /// <param name="names"></param>
        private void NoSupportReport(List<string> names)
        {
            // Each type button is first reset to visible and unchecked, then collapsed if its name
            // is in names; a null or empty list leaves all visible. Example: names
            // {"DistrictReport","InvalidClickReport"} collapses those two, the remaining visible
            // buttons go into rbs in child order and rbs[0] is checked.
            List<RadioButton> rbs = new List<RadioButton>();
            foreach (var control in ReportType.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    tmpRB.Visibility = System.Windows.Visibility.Visible;
                    tmpRB.IsChecked = false;
                    string tmp = tmpRB.Name;
                    if (names != null && names.Count > 0)
                    {
                        foreach (var item in names)
                        {
                            if (tmp.Equals(item))
                            {
                                tmpRB.Visibility = System.Windows.Visibility.Collapsed;
                            }
                        }
                    }
                    if (tmpRB.Visibility == System.Windows.Visibility.Visible)
                    {
                        rbs.Add(tmpRB);
                    }
                }
            }
            // Checking the first visible type gives every level a default report type; at least
            // one type must stay visible for rbs[0] to exist.
            rbs[0].IsChecked = true;
            // If the district type was just hidden, the province/city group is hidden and cleared
            // as well, so no province or city choice stays shown or checked. The loop returns once
            // the hidden district button is handled; if the district button is visible, nothing
            // changes here.
            foreach (var control in ReportType.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    if (tmpRB.Name.Equals("DistrictReport") && tmpRB.Visibility == System.Windows.Visibility.Collapsed)
                    {
                        ProvinceAndCity.Visibility = System.Windows.Visibility.Collapsed;
                        foreach (var Gridcontrol in ProvinceAndCity.Children)
                        {
                            if (Gridcontrol is RadioButton)
                            {
                                (Gridcontrol as RadioButton).IsChecked = false;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 创意类型选择是否显示
        /// </summary>
        /// <param name="show"></param>
        private void MechanismTypeChosed(bool show)
        {
            // Showing opens the level's creative picker and resets it so its first button is
            // checked; the attach and senior sub-groups are not touched here and only change when
            // OnChosedCreativeselected reacts to that choice.
            if (show)
            {
                CreativeType.Visibility = Visibility.Visible;
                ChosedCreative.Visibility = Visibility.Visible;
                List<RadioButton> rbs = new List<RadioButton>();
                foreach (var control in ChosedCreative.Children)
                {
                    if (control is RadioButton)
                    {
                        var tmpRB = control as RadioButton;
                        tmpRB.IsChecked = false;
                        rbs.Add(tmpRB);
                    }
                }
                rbs[0].IsChecked = true;
            }
            else
            {
                // Hiding closes the picker, both sub-groups and QueryCreative and unchecks every
                // button in them. Every non-creative level calls this with false, so no creative
                // choice survives a change to another level.
                CreativeType.Visibility = Visibility.Collapsed;
                ChosedCreative.Visibility = Visibility.Collapsed;
                AttachCreative.Visibility = Visibility.Collapsed;
                SeniorCreative.Visibility = Visibility.Collapsed;
                QueryCreative.Visibility = Visibility.Collapsed;
                foreach (var control in ChosedCreative.Children)
                {
                    if (control is RadioButton)
                    {
                        (control as RadioButton).IsChecked = false;
                    }
                }
                foreach (var control in AttachCreative.Children)
                {
                    if (control is RadioButton)
                    {
                        (control as RadioButton).IsChecked = false;
                    }
                }
                foreach (var control in SeniorCreative.Children)
                {
                    if (control is RadioButton)
                    {
                        (control as RadioButton).IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 设置单天选择是否显示
        /// </summary>
        private void SetIsSingleDay(bool show)
        {
            // The summing-button group and SumMethod are shown or hidden together; the visibility
            // of the individual buttons inside IsSingleDay is set separately by
            // OnReportTypeSelected.
            if (show)
            {
                IsSingleDay.Visibility = Visibility.Visible;
                SumMethod.Visibility = Visibility.Visible;
            }
            else
            {
                IsSingleDay.Visibility = Visibility.Collapsed;
                SumMethod.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region 导出报表事件
        /// <summary>
        /// 导出报表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            // GetPermission is a static delegate that must be assigned before the first click. A
            // null result imposes no limit. When a config is returned with IsBaseReport false,
            // generation stops here: a failed CheckManager.GeneralCheck returns silently,
            // otherwise a FileTypeLimit window centred on the main window reports that too many
            // files were exported.
            PermissionConfig tmp = GetPermission();
            if (tmp != null && !tmp.IsBaseReport)
            {
                if (!CheckManager.GeneralCheck())
                return;
                new FileTypeLimit(FileExtension.ExcelNew) { TextBlock_Desc = { Text = "基础报告导出的文件过多，已经超出授权的文件数量" }, Owner = App.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner }.Show();
                return;
            }
            // An account must be selected and pass CheckClientLoginStatus. Only 请求成功 and 未绑定apikey
            // let generation go on; any other result, or no selection, returns without a message.
            MAccountSelect account = null;
            if (brAccountList.SelectedItem != null)
            {
                account = brAccountList.SelectedItem as MAccountSelect;
                CheckLoginResult result = BLLManager.AccountManager.CheckClientLoginStatus(account.AccounID, true);
                if (result.ResultType != LoginResultType.请求成功 && result.ResultType != LoginResultType.未绑定apikey)
                {
                    return;
                }
                // selectAcc is replaced only after the login check passes; GetFileters reads it
                // for the account id and name.
                selectAcc = account;
            }
            else
            {
                return;
            }
            currentAccountId = account.AccounID;
            // 获取报告等级
            GetReportLevel();
            // 检查其单天下选择
            foreach (var control in IsSingleDay.Children)
            {
                if (control is RadioButton)
                {
                    var tmpradio = control as RadioButton;
                    // Only visible checked buttons count, so a SingleDays button hidden for an
                    // invalid-click report is ignored.
                    if (tmpradio.Visibility == System.Windows.Visibility.Visible && tmpradio.IsChecked == true)
                    {
                        switch (tmpradio.Name)
                        {
                            case "SumDays":
                                {
                                    // 汇总 (SumDays) sets isSingleReport to false (summed).
                                    isSingleReport = false;
                                    break;
                                }
                            case "SingleDays":
                                {
                                    // 分日 (SingleDays) sets it to true (per day). If neither is checked, the
                                    // previous value stays.
                                    isSingleReport = true;
                                    break;
                                }
                            default:
                                {
                                    // Any other visible checked name only logs an error and leaves
                                    // isSingleReport unchanged.
                                    ReportLog.Report.Print.Error("汇总方式设置出错");
                                    break;
                                }
                        }
                    }
                }
            }
            // Order matters: GetReportLevel, the summing loop and GetReportMold must all finish
            // before ChangeDisplayCenter, which switches on BaseReportLevel and ReportMold. They
            // must also finish before GetFileters copies those fields into the filter.
            GetReportMold();
            ChangeDisplayCenter();
            // The download receives a freshly built filter and Export_Complete as its callback.
            // The display panel is already switched when the call starts, and Export_Complete
            // fills it once the download reports back.
            ReportCommand.DownLoadBaseReport(GetFileters(), Export_Complete);
        }

        /// <summary>
        /// 导出报告文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportFile_Click(object sender, RoutedEventArgs e)
        {
            // The filter takes level, mold, template and single-day flag from the last generate
            // click, the account from selectAcc and the dates from the date control at this
            // moment. GetFileters returns null when building fails, for example while selectAcc is
            // still null because no account has been chosen and no generate has run; that case
            // shows the message.
            BaseReportFileFilter queryFilter = GetFileters();
            if (queryFilter == null)
            {
                MessageDialog.Show("请先生成报告");
                return;
            }
            // The helper choice mirrors Export_Complete: data reports pick a helper by level, and
            // the other molds pick by mold regardless of level. A level or mold with no case
            // exports nothing.
            if (queryFilter.ReportMold == ReportMold.基础报告)
            {
                switch (queryFilter.ReportLevel)
                {
                    case BaseReportLevel.账户:
                        {
                            displayCenterAccount.Export(queryFilter);
                            break;
                        }
                    case BaseReportLevel.计划:
                        {
                            displayCenterPlan.Export(queryFilter);
                            break;
                        }
                    case BaseReportLevel.组:
                        {
                            displayCenterGroup.Export(queryFilter);
                            break;
                        }
                    case BaseReportLevel.创意:
                        {
                            displayCenterCreative.Export(queryFilter);
                            break;
                        }
                    case BaseReportLevel.关键词:
                        {
                            displayCenterKeyword.Export(queryFilter);
                            break;
                        }
                    case BaseReportLevel.搜索词:
                        {
                            displayCenterQueryword.Export(queryFilter);
                            break;
                        }
                }
                return;
            }
            if (queryFilter.ReportMold == ReportMold.省域)
            {
                displayCenterRegion.Export(queryFilter);
                return;
            }
            if (queryFilter.ReportMold == ReportMold.城市)
            {
                displayCenterCity.Export(queryFilter);
                return;
            }
            if (queryFilter.ReportMold == ReportMold.无效点击)
            {
                displayCenterInvalid.Export(queryFilter);
                return;
            }
        }

        /// <summary>
        /// 更换账户
        /// </summary>
        /// <param name="accountID"></param>
        private void AccountList_OnAccountSelectionChanged(long accountID)
        {
            try
            {
                // A null selection returns with selectAcc unchanged. A selected item that is not
                // an MAccountSelect sets selectAcc to null and returns; in both cases no panel is
                // cleared.
                if (brAccountList.SelectedItem != null)
                {
                    selectAcc = brAccountList.SelectedItem as MAccountSelect;
                    if (selectAcc == null)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                // Panels are matched to helpers by control name, so renaming a panel requires the
                // case labels here to change too. Each visible panel is cleared through its
                // helper; nothing is regenerated until the next generate click.
                foreach (var node in BaseReportControls.Children)
                {
                    if (node is UserControl)
                    {
                        var ctrl = node as UserControl;
                        if (ctrl.Visibility == Visibility.Visible)
                        {
                            switch (ctrl.Name)
                            {
                                case "AccountPanel":
                                    displayCenterAccount.ToClearDisplayCenter();
                                    break;
                                case "RegionPanel":
                                    displayCenterRegion.ToClearDisplayCenter();
                                    break;
                                case "CityPanel":
                                    displayCenterCity.ToClearDisplayCenter();
                                    break;
                                case "InvalidPanel":
                                    displayCenterInvalid.ToClearDisplayCenter();
                                    break;
                                case "PlanPanel":
                                    displayCenterPlan.ToClearDisplayCenter();
                                    break;
                                case "GroupPanel":
                                    displayCenterGroup.ToClearDisplayCenter();
                                    break;
                                case "CreativePanel":
                                    displayCenterCreative.ToClearDisplayCenter();
                                    break;
                                case "KeywordPanel":
                                    displayCenterKeyword.ToClearDisplayCenter();
                                    break;
                                case "QuerywordPanel":
                                    displayCenterQueryword.ToClearDisplayCenter();
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged together with a fixed message and swallowed.
                ReportLog.Report.Print.Error("地区分析点击账户错误" + ex);
            }

        }
        #endregion

        #region 展示中心方法

        /// <summary>
        /// 获取报告等级
        /// </summary>
        private void GetReportLevel()
        {
            // Maps the visible checked level button to BaseReportLevel. With no checked button the
            // field keeps its previous value, and the default case logs and returns at the first
            // checked name it does not know.
            foreach (var control in ChosedLevel.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    if (tmpRB.Visibility == System.Windows.Visibility.Visible && tmpRB.IsChecked == true)
                    {
                        switch (tmpRB.Name)
                        {
                            case "AccountLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.账户;
                                    break;
                                }
                            case "PlanLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.计划;
                                    break;
                                }
                            case "GroupLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.组;
                                    break;
                                }
                            case "KeyWordLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.关键词;
                                    break;
                                }
                            case "CreativeLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.创意;
                                    // For the creative level the template comes from
                                    // ChosedCreative: normalCreative sets 无创意 directly, while the
                                    // attach and senior choices defer to the sub-group readers.
                                    // BaseTemplateMold is written only on this path, so other
                                    // levels carry the last creative template into the filter.
                                    foreach (var attach in ChosedCreative.Children)
                                    {
                                        if (attach is RadioButton)
                                        {
                                            var tmpAttach = attach as RadioButton;
                                            if (tmpAttach.Visibility == Visibility.Visible &&
                                                tmpAttach.IsChecked == true)
                                            {
                                                switch (tmpAttach.Name)
                                                {
                                                    case "normalCreative":
                                                        {
                                                            BaseTemplateMold = TemplateMold.无创意;
                                                            break;
                                                        }
                                                    case "attachCreative":
                                                        {
                                                            MechanismTypeChosedAttach();
                                                            break;
                                                        }
                                                    case "seniorCreative":
                                                        {
                                                            MechanismTypeSenior();
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            case "QuerywordLevel":
                                {
                                    BaseReportLevel = BaseReportLevel.搜索词;
                                    break;
                                }
                            default:
                                {
                                    ReportLog.Report.Print.Error("报告等级设置出错");
                                    return;
                                }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// 报告类型选择
        /// </summary>
        private void GetReportMold()
        {
            // Maps the visible checked type button to ReportMold. If none is checked the previous
            // value remains, and ChangeDisplayCenter and GetFileters then use it.
            foreach (var control in ReportType.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    if (tmpRB.Visibility == System.Windows.Visibility.Visible && tmpRB.IsChecked == true)
                    {
                        switch (tmpRB.Name)
                        {
                            case "DataReport":
                                {
                                    ReportMold = ReportMold.基础报告;
                                    break;
                                }
                            case "DistrictReport":
                                {
                                    // District reports become 省域 or 城市 depending on which
                                    // ProvinceAndCity button is checked; if neither is, ReportMold
                                    // keeps its previous value. Each child is read through an
                                    // as-cast, so the group is expected to hold only RadioButtons.
                                    foreach (var attach in ProvinceAndCity.Children)
                                    {
                                        RadioButton tmp = attach as RadioButton;
                                        if (tmp.IsChecked == true)
                                        {
                                            if (tmp.Name.Equals("Province"))
                                            {
                                                ReportMold = ReportMold.省域;
                                            }
                                            if (tmp.Name.Equals("City"))
                                            {
                                                ReportMold = ReportMold.城市;
                                            }
                                        }
                                    }
                                    break;
                                }
                            case "InvalidClickReport":
                                {
                                    ReportMold = ReportMold.无效点击;
                                    break;
                                }
                            default:
                                {
                                    // An unknown visible checked name is only logged, and
                                    // ReportMold stays as it was.
                                    ReportLog.Report.Print.Error("报告类型设置出错");
                                    break;
                                }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 获取附加创意类型
        /// </summary>
        private void MechanismTypeChosedAttach()
        {
            // Five attach names map to templates. A name outside them, or no visible checked
            // button, leaves BaseTemplateMold unchanged, so the previous template goes into the
            // filter.
            foreach (var control in AttachCreative.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    if (tmpRB.Visibility == System.Windows.Visibility.Visible && tmpRB.IsChecked == true)
                    {
                        switch (tmpRB.Name)
                        {
                            case "Android":
                                {
                                    BaseTemplateMold = TemplateMold.Android;
                                    break;
                                }
                            case "Highlight":
                                {
                                    BaseTemplateMold = TemplateMold.重点街道;
                                    break;
                                }
                            case "IOS":
                                {
                                    BaseTemplateMold = TemplateMold.IOS;
                                    break;
                                }
                            case "Phone":
                                {
                                    BaseTemplateMold = TemplateMold.手机号;
                                    break;
                                }
                            case "Sublink":
                                {
                                    BaseTemplateMold = TemplateMold.子链;
                                    break;
                                }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 获取高级创意类型
        /// </summary>
        private void MechanismTypeSenior()
        {
            // Same scheme for the twelve senior names: each visible checked button sets its
            // matching TemplateMold. Unknown names fall through without logging, unlike
            // GetReportLevel and GetReportMold.
            foreach (var control in SeniorCreative.Children)
            {
                if (control is RadioButton)
                {
                    var tmpRB = control as RadioButton;
                    if (tmpRB.Visibility == System.Windows.Visibility.Visible && tmpRB.IsChecked == true)
                    {
                        switch (tmpRB.Name)
                        {
                            case "SeniorCss":
                                {
                                    BaseTemplateMold = TemplateMold.高级样式;
                                    break;
                                }
                            case "SeniorAndroid":
                                {
                                    BaseTemplateMold = TemplateMold.高级Android;
                                    break;
                                }
                            case "SeniorImgLink":
                                {
                                    BaseTemplateMold = TemplateMold.高级图片;
                                    break;
                                }
                            case "SeniorGolden":
                                {
                                    BaseTemplateMold = TemplateMold.高级金牌皇冠;
                                    break;
                                }
                            case "SeniorAndroidMulti":
                                {
                                    BaseTemplateMold = TemplateMold.高级Android多界面;
                                    break;
                                }
                            case "SeniorBooth":
                                {
                                    BaseTemplateMold = TemplateMold.高级展台;
                                    break;
                                }
                            case "SeniorBanner":
                                {
                                    BaseTemplateMold = TemplateMold.高级横幅;
                                    break;
                                }
                            case "SeniorBooking":
                                {
                                    BaseTemplateMold = TemplateMold.高级预约;
                                    break;
                                }
                            case "SeniorDetail":
                                {
                                    BaseTemplateMold = TemplateMold.高级详情;
                                    break;
                                }
                            case "SeniorHunter":
                                {
                                    BaseTemplateMold = TemplateMold.高级猎豹;
                                    break;
                                }
                            case "SeniorIos":
                                {
                                    BaseTemplateMold = TemplateMold.高级IOS;
                                    break;
                                }
                            case "SeniorIosMulti":
                                {
                                    BaseTemplateMold = TemplateMold.高级IOS多界面;
                                    break;
                                }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 隐藏所有的控件展示
        /// </summary>
        private void HideAllCenter()
        {
            // Collapses every UserControl child of BaseReportControls and leaves other children
            // alone. ChangeDisplayCenter calls it immediately before showing the one panel it
            // selects.
            foreach (var control in BaseReportControls.Children)
            {
                if (control is UserControl)
                {
                    var tmpControl = control as UserControl;
                    tmpControl.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 更改展示中心的显示
        /// </summary>
        private void ChangeDisplayCenter()
        {
            // Picks the panel by level first, then by mold. The handled pairs mirror
            // OnChosedLevelSelected: account level has all four molds, plan level lacks invalid
            // click, and group level has only the data report. A pair with no case returns without
            // calling HideAllCenter, so the panel shown before stays visible.
            switch (BaseReportLevel)
            {
                case BaseReportLevel.账户:
                    {
                        switch (ReportMold)
                        {
                            case ReportMold.基础报告:
                                {
                                    HideAllCenter();
                                    AccountPanel.Visibility = Visibility.Visible;
                                    break;
                                }
                            case ReportMold.省域:
                                {
                                    HideAllCenter();
                                    RegionPanel.Visibility = Visibility.Visible;
                                    // At account level the region panel hides both its plan-id
                                    // area and its city text; the plan-level case below shows the
                                    // plan-id area instead.
                                    RegionPanel.Grid_PlanId.Visibility = System.Windows.Visibility.Collapsed;
                                    RegionPanel.TextBlock_City.Visibility = System.Windows.Visibility.Collapsed;
                                    break;
                                }
                            case ReportMold.城市:
                                {
                                    HideAllCenter();
                                    CityPanel.Visibility = Visibility.Visible;
                                    // The city panel gets the same account-level layout as the
                                    // region panel, with the plan-id area and city text hidden.
                                    CityPanel.Grid_PlanId.Visibility = System.Windows.Visibility.Collapsed;
                                    CityPanel.TextBlock_City.Visibility = System.Windows.Visibility.Collapsed;
                                    break;
                                }
                            case ReportMold.无效点击:
                                {
                                    HideAllCenter();
                                    InvalidPanel.Visibility = Visibility.Visible;
                                    // Invalid-click results are shown only at account level in
                                    // this switch, with the same two areas hidden.
                                    InvalidPanel.Grid_PlanId.Visibility = System.Windows.Visibility.Collapsed;
                                    InvalidPanel.TextBlock_City.Visibility = System.Windows.Visibility.Collapsed;
                                    break;
                                }
                        }
                        break;
                    }
                case BaseReportLevel.计划:
                    {
                        switch (ReportMold)
                        {
                            case ReportMold.基础报告:
                                {
                                    HideAllCenter();
                                    PlanPanel.Visibility = Visibility.Visible;
                                    break;
                                }
                            case ReportMold.省域:
                                {
                                    HideAllCenter();
                                    RegionPanel.Visibility = Visibility.Visible;
                                    // Plan-level regional reports keep the plan-id area visible
                                    // while the city text stays hidden; the city case below does
                                    // the same for the city panel.
                                    RegionPanel.Grid_PlanId.Visibility = System.Windows.Visibility.Visible;
                                    RegionPanel.TextBlock_City.Visibility = System.Windows.Visibility.Collapsed;
                                    break;
                                }
                            case ReportMold.城市:
                                {
                                    HideAllCenter();
                                    CityPanel.Visibility = Visibility.Visible;
                                    CityPanel.Grid_PlanId.Visibility = System.Windows.Visibility.Visible;
                                    CityPanel.TextBlock_City.Visibility = System.Windows.Visibility.Collapsed;
                                    break;
                                }
                        }
                        break;
                    }
                case BaseReportLevel.组:
                    {
                        switch (ReportMold)
                        {
                            case ReportMold.基础报告:
                                {
                                    HideAllCenter();
                                    GroupPanel.Visibility = Visibility.Visible;
                                    break;
                                }
                        }
                        break;
                    }
                case BaseReportLevel.创意:
                    {
                        // Creative, keyword and search-word levels ignore ReportMold here and show
                        // their own panel.
                        HideAllCenter();
                        CreativePanel.Visibility = Visibility.Visible;
                        break;
                    }
                case BaseReportLevel.关键词:
                    {
                        HideAllCenter();
                        KeywordPanel.Visibility = Visibility.Visible;
                        break;
                    }
                case BaseReportLevel.搜索词:
                    {
                        HideAllCenter();
                        QuerywordPanel.Visibility = Visibility.Visible;
                        break;
                    }
            }
        }

        /// <summary>
        /// 获取导出参数
        /// </summary>
        /// <returns></returns>
        private BaseReportFileFilter GetFileters()
        {
            try
            {
                // Copies the current fields and controls into a new BaseReportFileFilter. The
                // device type comes from BaseDeviceType, initialised to PC, and the dates are read
                // from the date control at call time. Any exception, such as selectAcc being null,
                // yields null, which ExportFile_Click treats as no report generated.
                BaseReportFileFilter queryFilter = new BaseReportFileFilter();
                queryFilter.AccountId = selectAcc.AccounID;
                queryFilter.DeviceType = BaseDeviceType;
                queryFilter.StartDate = baseReport_Date.SelectedStartDate;
                queryFilter.EndDate = baseReport_Date.SelectedEndDate;

                queryFilter.ReportMold = ReportMold;
                queryFilter.ReportLevel = BaseReportLevel;
                queryFilter.IsSingleDay = isSingleReport;
                queryFilter.AccountName = selectAcc.AccountName;
                queryFilter.templateMold = BaseTemplateMold;
                return queryFilter;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 导出完成
        /// </summary>
        /// <param name="task"></param>
        /// <param name="result"></param>
        /// <param name="message"></param>
        /// <param name="data"></param>
        private void Export_Complete(TaskCommand task, bool? result, string message, object data)
        {
            // The filter is read from the first element of task.Params, which must be an object
            // array, rather than from the fields. The callback therefore dispatches on the
            // settings the download started with, even if the radio buttons changed meanwhile.
            var queryFilter = ((Object[])task.Params)[0] as BaseReportFileFilter;
            // The dispatch matches ExportFile_Click: data reports go to a helper by level, and
            // each chosen helper's LoadDataByFilter receives the filter.
            if (queryFilter.ReportMold == ReportMold.基础报告)
            {
                switch (queryFilter.ReportLevel)
                {
                    case BaseReportLevel.账户:
                        {
                            displayCenterAccount.LoadDataByFilter(queryFilter);
                            break;
                        }
                    case BaseReportLevel.计划:
                        {
                            displayCenterPlan.LoadDataByFilter(queryFilter);
                            break;
                        }
                    case BaseReportLevel.组:
                        {
                            displayCenterGroup.LoadDataByFilter(queryFilter);
                            break;
                        }
                    case BaseReportLevel.创意:
                        {
                            displayCenterCreative.LoadDataByFilter(queryFilter);
                            break;
                        }
                    case BaseReportLevel.关键词:
                        {
                            displayCenterKeyword.LoadDataByFilter(queryFilter);
                            break;
                        }
                    case BaseReportLevel.搜索词:
                        {
                            displayCenterQueryword.LoadDataByFilter(queryFilter);
                            break;
                        }
                }
                return;
            }
            // Regional, city and invalid-click results go to their helpers whatever the level; a
            // mold with no branch loads nothing.
            if (queryFilter.ReportMold == ReportMold.省域)
            {
                displayCenterRegion.LoadDataByFilter(queryFilter);
                return;
            }
            if (queryFilter.ReportMold == ReportMold.城市)
            {
                displayCenterCity.LoadDataByFilter(queryFilter);
                return;
            }
            if (queryFilter.ReportMold == ReportMold.无效点击)
            {
                displayCenterInvalid.LoadDataByFilter(queryFilter);
                return;
            }
        }

        #endregion

        #endregion
    }

}

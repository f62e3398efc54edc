/*
 * Builds the account list shown in the drop-down. LoadData fetches accounts whose
 * ShenmaData.IsCloud is 1, marks those listed in the common setting, attaches any saved remark,
 * and binds the items to ListBox_Account. BindDataToListView then sorts the default collection
 * view so marked accounts come first and the rest follow by account ID. SearchQuery applies a
 * filter built from the search box text. Every search event re-runs SearchQuery against the same
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Report.Model.Common;
using System.Linq.Expressions;
using System.ComponentModel;
using Pro.Common;
using Report.MainReport.Log;
using System.Windows.Threading;
using Privonex.MainSDK.Models;
using Report.ExControls.Controls;
using Report.Bll;
using Report.Model.Setting;
using Report.MainReport.Manage;
using System.Windows.Controls.Primitives;


namespace Report.MainReport.Controls
{
    /// <summary>
    /// AccountSelect.xaml 的交互逻辑
    /// </summary>
    public partial class AccountSelectList : UserControl
    {
        private SdtPopup popup;
        /// <summary>
        /// Reused across loads: LoadData clears and refills this same list rather than creating a
        /// new one.
        /// </summary>
        List<MAccountSelect> list_AccountData;

        private List<MAccountSelect> combindataList;
        /// <summary>
        /// Marker text copied from CommonStrings.Common into MAccountSelect.Common for accounts in
        /// the common setting.
        /// </summary>
        public string StrCommon;
        public AccountSelectList(SdtPopup aPopup)
        {
            list_AccountData = new List<MAccountSelect>();

            combindataList = new List<MAccountSelect>();
            StrCommon = CommonStrings.Common;

            this.popup = aPopup;
            InitializeComponent();
            Inits();
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void Inits()
        {
            try
            {
                TextBox_Search.SearchEvent = TextBox_Search_SearchEvent;
            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(CommonStrings.Tip_InterfaceDataErrorTip, ex);
            }
        }
      

        /// <summary>
        /// 搜索条件改变是,重新设定搜索数据,通过绑定事件调用
        /// </summary>
        /// <param name="sValue"></param>
        void TextBox_Search_SearchEvent(string sValue)
        {
            SearchQuery();
        }

        /// <summary>
        /// listView数据绑定
        /// </summary>
        private void BindDataToListView()
        {
            try
            {
                this.Invoke(() =>
                {
                    // Descending order on Common puts accounts carrying the marker ahead of those
                    // with an empty string, provided CommonStrings.Common is non-empty; ties are
                    // then ordered by AccounID ascending, e.g. 1005 before 2001.
                    SortDescription sd1 = new SortDescription("Common", ListSortDirection.Descending);

                    SortDescription sd = new SortDescription("AccounID", ListSortDirection.Ascending);

                    System.ComponentModel.ICollectionView dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(ListBox_Account.ItemsSource);

                    //先按常用排序，再按账户ID排序
                    dataView.SortDescriptions.Add(sd1);


                    //先按常用排序，再按账户ID排序
                    dataView.SortDescriptions.Add(sd);

                });

            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
        }

         /// <summary>
        /// 搜索查询账户
        /// </summary>
        private void SearchQuery()
        {
            try
            {
                string _SearchText = TextBox_Search.GetSearchTextTrim();
                  

                if (ListBox_Account.ItemsSource != null)
                {
                    System.Windows.Data.CollectionView dataView = (System.Windows.Data.CollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(ListBox_Account.ItemsSource);

                    // Matches a substring of Remark or AccountName ignoring case, or of the ID's
                    // decimal text; e.g. search text "12" keeps AccounID 51234, and an empty
                    // search keeps every item. Remark is never null for items built by LoadData,
                    // since a missing remark becomes an empty string.
                    dataView.Filter = o =>
                    {
                        MAccountSelect item = o as MAccountSelect;


                        if (item.Remark.ToLower().Contains(_SearchText.ToLower()) || item.AccountName.ToLower().Contains(_SearchText.ToLower()) || item.AccounID.ToString().Contains(_SearchText))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    };

                    // Refresh makes the view re-evaluate the new filter against every item.
                    dataView.Refresh();
                }
            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(CommonStrings.Tip_InterfaceDataErrorTip, ex);
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            try
            {
              // Only accounts whose ShenmaData.IsCloud equals 1 are listed.
              List<ResGetAccList> resList = BLLManager.AccountManager.D_GetAccountList().FindAll(o => o.ShenmaData.IsCloud==1);

                List<long> list_Common = ReportSettingManager.LoadIsCommonSetting();
                // Both settings become dictionaries keyed by account ID so each lookup in the loop
                // below is a key check; a repeated ID in the common setting is harmless, and for
                // remarks the last entry with a given AccountID wins.
                Dictionary<long, long> dc_Common = new Dictionary<long, long>();


                if (list_Common != null && list_Common.Count > 0)
                {
                    foreach (long vValue in list_Common)
                    {
                        dc_Common[vValue] = vValue;
                    }
                }

                List<RemarkSetting> list_Remark = ReportSettingManager.LoadRemarkSetting();

                Dictionary<long, string> dc_Remark = new Dictionary<long, string>();

                if (list_Remark != null && list_Remark.Count > 0)
                {
                    foreach (RemarkSetting vRemark in list_Remark)
                    {
                        dc_Remark[vRemark.AccountID] = vRemark.Remark;
                    }
                }



                // The list is detached before it is cleared and refilled, so while ItemsSource is
                // null any SearchQuery triggered by clearing the search text skips filtering.
                ListBox_Account.ItemsSource = null;
                list_AccountData.Clear();

                //每次加载都刷新筛选
                TextBox_Search.ClearSearchText();

                if (resList != null && resList.Count > 0)
                {
                    foreach (ResGetAccList vAcc in resList)
                    {
                        MAccountSelect item = new MAccountSelect();
                        item.AccountName = vAcc.AccName;
                        item.AccounID = vAcc.AccID;
                        // Display text is the name followed by the ID in brackets, e.g. AccName
                        // "Shop" and AccID 1001 give "Shop(1001)"; the tooltip uses the same form
                        // and appends "-" and the remark when one exists, e.g. "Shop(1001)-main".
                        item.VName = string.Format("{0}({1})",item.AccountName,item.AccounID); 

                        if (dc_Common.ContainsKey(vAcc.AccID))
                        {
                            item.Common = StrCommon;
                        }
                        else
                        {
                            item.Common = "";
                        }

                        if (dc_Remark.ContainsKey(vAcc.AccID))
                        {
                            item.Remark = dc_Remark[vAcc.AccID];
                        }
                        else
                        {
                            item.Remark = "";
                        }

                        if (string.IsNullOrEmpty(item.Remark))
                        {
                            item.ToolTipMessage = string.Format("{0}({1})", item.AccountName, item.AccounID); 
                        }
                        else
                        {
                            item.ToolTipMessage = string.Format("{0}({1})-{2}", item.AccountName, item.AccounID,item.Remark);  
                        }
                        list_AccountData.Add(item);
                    }
                }



                // Sorting and filtering must come after the list is attached, since both act on
                // the default view of the current ItemsSource; SearchQuery here applies the search
                // text as it stands after the clear.
                ListBox_Account.ItemsSource = list_AccountData;
                BindDataToListView();
                SearchQuery();
            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(CommonStrings.Tip_InterfaceDataErrorTip, ex);
            }
        }
    }
}

/*
 * Fills existing WPF controls from SQLite data through the BLL classes. AccountEditHelper shows
 * one account's fields and online status, and AccountReportHelper binds the current account's
 * report rows to a grid. Both read data on the calling thread and pass the control updates to
 * InvokeHelper.Invoke along with the control. Every public method catches its exceptions and logs
 * them through GlobalVar.Print instead of throwing.
 */
using System;
using System.Windows.Controls;
using Editor.Application.Common;
using Editor.Application.Manager;
using Editor.BLL.EditorDB;
using Editor.BLL.SoloAssistantBLL;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>Shows the account's row (MAccount) from its database in the edit panel.</summary>
    public class AccountEditHelper
    {
        AccountEdit _edit;
        /// <summary>
        /// This is the last loaded account. It is null after ToClear or when no row was found, and
        /// ToSetStatus changes its status only in memory.
        /// </summary>
        public MAccount Account;

        public AccountEditHelper(AccountEdit aControl)
        {
            _edit = aControl;
        }

        public void ToLoadData(DBKey aKey)
        {
            try
            {
                // Null when no account row has the key's account id.
                MAccount account = BAccount.GetByAccountID(aKey);
                Account = account;
                InvokeHelper.Invoke(_edit, () =>
                {
                    // A null account blanks every text. ShowStatus must run after Show, because
                    // Show empties the status text.
                    Show(account?.Name, account?.Balance.ToString(), account?.Budget.ToString(), account?.TotalCost.ToString(), account?.Regions);
                    if (account != null) ShowStatus(account.OnlineStatus);
                });
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        public void ToSetStatus(DBKey aKey, EOnlineStatus aStatus)
        {
            try
            {
                // Only the in-memory copy and the label change; nothing is written to the database
                // here.
                if (Account != null) Account.OnlineStatus = aStatus;
                InvokeHelper.Invoke(_edit, () => ShowStatus(aStatus));
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        public void ToClear()
        {
            try
            {
                Account = null;
                InvokeHelper.Invoke(_edit, () => Show(null, null, null, null, null));
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        void ShowStatus(EOnlineStatus aStatus)
        {
            // Shows the status through its label from ModelTable, not as the raw enum name.
            _edit.TextBlock_Status.Text = ModelTable.Label(aStatus).ToString();
        }

        void Show(string aName, string aBalance, string aBudget, string aTotalCost, string aRegions)
        {
            _edit.TextBlock_Name.Text = aName;
            _edit.TextBlock_Balance.Text = aBalance;
            _edit.TextBlock_Budget.Text = aBudget;
            _edit.TextBlock_TotalCost.Text = aTotalCost;
            _edit.TextBlock_Regions.Text = aRegions;
            // Show always empties the status; callers that have a status set it afterwards with
            // ShowStatus.
            _edit.TextBlock_Status.Text = null;
        }
    }
}

namespace Editor.Application.Operate.Report
{
    /// <summary>Shows the current account's report rows (MAccountRpt) in the report panel.</summary>
    public class AccountReportHelper
    {
        AccountReport _report;
        /// <summary>
        /// The key string of the account whose rows are bound, which lets LoadReportData skip
        /// reading the same account again.
        /// </summary>
        string _loadedKey;

        public AccountReportHelper(AccountReport aControl)
        {
            _report = aControl;
        }

        /// <summary>Loads the rows of MainManager.CurrentKey; without aReload an account already shown is not read again.</summary>
        public void LoadReportData(bool aReload)
        {
            try
            {
                DBKey key = MainManager.CurrentKey;
                // For example, loading account "A" twice without aReload reads it once, while
                // switching to "B" or passing true reads again. With no current key the grid is
                // left as it is.
                if (key == null || (!aReload && key.Key == _loadedKey)) return;
                // The key is set before the read, so if the read throws, the account still counts
                // as loaded and only aReload = true will retry it.
                _loadedKey = key.Key;
                // The grid shows only these six columns, in this order.
                var table = ModelTable.ToTable(BAccountRpt.GetReportList(key), CAccountRpt.ReportDate, CAccountRpt.Cost, CAccountRpt.Click, CAccountRpt.Impression, CAccountRpt.Cpc, CAccountRpt.Ctr);
                InvokeHelper.Invoke(_report, () => _report.DataGrid_Report.ItemsSource = table.DefaultView);
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        public void ToClear()
        {
            try
            {
                // Resetting the key makes the next LoadReportData read again, even without
                // aReload.
                _loadedKey = null;
                InvokeHelper.Invoke(_report, () => _report.DataGrid_Report.ItemsSource = null);
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }
    }
}

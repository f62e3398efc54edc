/*
 * A popup that loads every user from the user database into a grid when it is built. On OK it puts
 * the chosen user in SelectedUser and sets a true dialog result. MainManager.ToShowAccountWindow
 * reads SelectedUser after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Editor.Application.Common;
using Editor.BLL.EditorUser;
using Editor.Domain;
using Editor.Domain.EditorUser;
using Editor.Domain.EditorUser.TableColumn;
using Pro.ExControls.Windows;

namespace Editor.Application.Manager
{
    /// <summary>Lists the accounts of the user database; 确定 or a double click picks one.</summary>
    public partial class AccountWindow : PopupWindow
    {
        List<MUser> _users;
        public MUser SelectedUser;

        public AccountWindow()
        {
            InitializeComponent();
            try
            {
                _users = BUser.GetList();
                // ToTable keeps the list's order, so a grid row index matches the same index in
                // _users.
                DataGrid_Account.ItemsSource = ModelTable.ToTable(_users, CUser.AccountName, CUser.LoginName, CUser.AgentName, CUser.LastUpdateTime).DefaultView;
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int index = DataGrid_Account.SelectedIndex;
                // A failed load leaves _users null, and no selection gives index -1. Both cases
                // end at the prompt instead of a bad index.
                if (index < 0 || _users == null || index >= _users.Count)
                {
                    MessageDialog.Show("请先选择账户！", "提示");
                    return;
                }
                SelectedUser = _users[index];
                DialogResult = true;
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }
    }
}

using System;
using Editor.Application.MainWindow;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorUser;

namespace Editor.Application.Manager
{
    /// <summary>The current account and the main window's helpers that show it.</summary>
    public static class MainManager
    {
        public static DBKey CurrentKey;
        public static AccountTitleHelper TitleHelper;
        public static CenterGridHelper CenterHelper;

        public static void ToInit(AccountTitleHelper aTitleHelper, CenterGridHelper aCenterHelper)
        {
            TitleHelper = aTitleHelper;
            CenterHelper = aCenterHelper;
        }

        /// <summary>Opens the account window; a picked account becomes the current one. Gives its ID.</summary>
        public static bool ToShowAccountWindow(out long aAccountIndex)
        {
            aAccountIndex = 0;
            AccountWindow win = new AccountWindow { Owner = System.Windows.Application.Current.MainWindow };
            if (win.ShowDialog() != true || win.SelectedUser == null) return false;
            aAccountIndex = win.SelectedUser.ID;
            ToSetAccount(win.SelectedUser);
            return true;
        }

        /// <summary>Makes the user's account current: its database key, the title, the center views.</summary>
        public static void ToSetAccount(MUser aUser)
        {
            try
            {
                CurrentKey = new DBKey { DBType = EDBType.EditorDB, Key = aUser.ID.ToString() };
                TitleHelper?.ToSetTile(aUser.AccountName);
                CenterHelper?.ToDisplayCenter(CurrentKey);
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }
    }
}

/*
 * Adds the main window's rank menu handler. It needs a current account, collects that account's
 * keyword pairs and opens the rank window modally over the main window.
 */
using System;
using System.Windows;
using Editor.Application.CheckRankWin;
using Editor.Application.Manager;
using Editor.BLL.CheckRank.RankProvider;
using Editor.Domain;
using Pro.ExControls.Windows;

namespace Editor.Application.MainWindow
{
    public partial class EditorMainWindow
    {
        /// <summary>查看排名: the rank window for the current account's keywords.</summary>
        void MenuItem_LookRank_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no chosen account there is no key to read keywords from, so the user is
                // asked to pick one first.
                if (MainManager.CurrentKey == null)
                {
                    MessageDialog.Show("请先选择账户！", "查看排名");
                    return;
                }
                new EditorShowRank(MainManager.CurrentKey, KeywordRankProvider.GetKeywordPairs(MainManager.CurrentKey)) { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                // A failure while reading keywords or showing the window is logged here and does
                // not reach the menu.
                IOC.Default.Print.Error(ex);
            }
        }
    }
}

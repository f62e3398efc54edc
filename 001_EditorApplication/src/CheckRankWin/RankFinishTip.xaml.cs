/*
 * A popup that tells the user, for the given account ID, where checked ranks and region settings
 * are kept, and closes with a true result when OK is pressed.
 */
using System;
using System.Windows;
using Editor.Application.Log;
using Pro.ExControls.Windows;

namespace Editor.Application.CheckRankWin
{
    /// <summary>Tells the account's user where the checked ranks and the region settings are kept.</summary>
    public partial class RankFinishTip : PopupWindow
    {
        public RankFinishTip(long accountId)
        {
            InitializeComponent();
            TextBlock_Tip.Text = "账户 " + accountId + "：排名检测完成后，排名、检测时间和地域保存在关键词上；推广地域请在推广方案中修改，默认搜索地区请点击“设置默认地域”。";
            Button_OK.Click += Button_OK_Click;
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes the window and makes ShowDialog return true. It
                // throws if the window was not opened as a dialog, and that error is logged below.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("RankFinishTip.xaml.cs->Button_OK_Click", ex);
            }
        }
    }
}

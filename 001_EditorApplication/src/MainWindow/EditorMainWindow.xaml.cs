using System;
using System.Windows;
using Editor.Application.Manager;
using Editor.Domain;

namespace Editor.Application.MainWindow
{
    /// <summary>
    /// The editor's main window: the account title, the center grid and the menu. The menu handlers
    /// open, for the current account (MainManager.CurrentKey), the windows nothing else opens.
    /// </summary>
    public partial class EditorMainWindow : Window
    {
        public EditorMainWindow()
        {
            InitializeComponent();
            MainManager.ToInit(new AccountTitleHelper(AccountTitle), new CenterGridHelper(CenterGrid));
            MainManager.TitleHelper.ToSetTile("请选择账户");
        }

        void MenuItem_AddTemplate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Operate.TemplateControls.AddWindows.AddWindowOpener.Show((string)((FrameworkElement)sender).Tag, MainManager.CurrentKey, this);
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        void MenuItem_Setting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new EditorSettingWindow { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }
    }
}

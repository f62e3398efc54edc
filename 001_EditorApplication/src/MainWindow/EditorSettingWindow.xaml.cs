using System;
using System.Windows;
using Pro.ExControls.Windows;

namespace Editor.Application.MainWindow
{
    /// <summary>The settings page in a small window: save stores the boxes, cancel closes.</summary>
    public partial class EditorSettingWindow : PopupWindow
    {
        public EditorSettingWindow()
        {
            InitializeComponent();
            Setting.LoadConfig();
        }

        void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Enter saves without leaving the box: taking the focus runs its LostFocus clamp first.
                Button_Save.Focus();
                Setting.SaveConfig();
                DialogResult = true;
            }
            catch (Exception ex)
            {
                Log.Print.Error("保存设置失败！", ex);
                MessageDialog.Show("保存设置失败！", "设置");
            }
        }
    }
}

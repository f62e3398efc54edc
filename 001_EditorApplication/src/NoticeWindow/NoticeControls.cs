using System.Windows;
using System.Windows.Controls;
using Editor.Application.Manager;

namespace Editor.Application.NoticeWindow
{
    /// <summary>Notice over the creative tabs: shows the licence answer for them (no permission).</summary>
    public class ACPermissionInfoBar : ContentControl
    {
        public ACPermissionInfoBar()
        {
            bool permitted = CheckManager.Permission_AdvancedCreative(null, false);
            Content = permitted ? null : new TextBlock { Text = "当前版本没有高级创意权限。", Margin = new Thickness(4) };
            Visibility = permitted ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    /// <summary>Ad slot over each creative tab: empty.</summary>
    public class AdvancedCreativeAD : ContentControl
    {
    }
}

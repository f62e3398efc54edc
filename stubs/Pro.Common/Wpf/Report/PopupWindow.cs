// Stands in for the maker's popup window (Report.ExControls.Windows.PopupWindow): a plain dialog window.
using System.Windows;

namespace Report.ExControls.Windows
{
    public partial class PopupWindow : Window
    {
        public PopupWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
        }
    }
}

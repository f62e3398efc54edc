// Stands in for the maker's popup window (Pro.ExControls.Windows.PopupWindow): a plain dialog window.
using System.Windows;

namespace Pro.ExControls.Windows
{
    public partial class PopupWindow : Window
    {
        public PopupWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
        }
    }
}

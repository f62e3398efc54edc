// Stands in for the maker's message dialog (Report.ExControls.Windows.MessageDialog): the plain WPF message box.
using System.Windows;

namespace Report.ExControls.Windows
{
    public static partial class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage)
        {
            return Show(aMessage, "提示", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption)
        {
            return Show(aMessage, aCaption, MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string aMessage, string aCaption, MessageBoxButton aButton)
        {
            Window owner = Application.Current?.MainWindow;
            return owner != null && owner.IsVisible ? MessageBox.Show(owner, aMessage, aCaption, aButton) : MessageBox.Show(aMessage, aCaption, aButton);
        }
    }
}

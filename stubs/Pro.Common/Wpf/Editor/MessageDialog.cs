// Stands in for the maker's message dialog (Pro.ExControls.Windows.MessageDialog): the plain WPF message box.
using System.Windows;

namespace Pro.ExControls.Windows
{
    public static partial class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage, string aCaption)
        {
            return MessageBox.Show(aMessage, aCaption);
        }
    }
}

// Stands in for the maker's message dialog (Pro.ExControls.Windows.MessageDialog): the one- and three-argument forms.
using System.Windows;

namespace Pro.ExControls.Windows
{
    public static partial class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage)
        {
            return MessageBox.Show(aMessage, "提示");
        }

        public static MessageBoxResult Show(string aMessage, string aCaption, MessageBoxButton aButton)
        {
            return MessageBox.Show(aMessage, aCaption, aButton);
        }
    }
}

using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>Toolbar of the account view.</summary>
    public class AccountAction : UserControl { }
    /// <summary>Toolbar of the Android list.</summary>
    public class AndroidAction : UserControl { }
    /// <summary>Toolbar of the Highlight list.</summary>
    public class HighlightAction : UserControl { }

    public class AccountActionHelper
    {
        public AccountAction Control;

        public AccountActionHelper(AccountAction aControl)
        {
            Control = aControl;
        }
    }
}

namespace Editor.Application.Operate.EditPanel
{
    public partial class AccountEdit : UserControl
    {
        public AccountEdit()
        {
            InitializeComponent();
        }
    }

    /// <summary>Edit panel under the Android list.</summary>
    public class AndroidEdit : UserControl { }
    /// <summary>Edit panel under the Highlight list.</summary>
    public class HighlightEdit : UserControl { }
}

namespace Editor.Application.Operate.Report
{
    public partial class AccountReport : UserControl
    {
        public AccountReport()
        {
            InitializeComponent();
        }
    }
}

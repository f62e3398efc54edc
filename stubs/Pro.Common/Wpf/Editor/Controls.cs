// Stands in for the maker's list-view controls named in the editor's XAML: date range frame, record
// count, filter bar and multi-line search box, as plain WPF controls.
using System.Windows.Controls;

namespace Pro.ExControls.Controls.Date
{
    public partial class CalendarFrame : UserControl
    {
    }
}

namespace Pro.ExControls.UserControls
{
    public partial class RecordCount : UserControl
    {
    }
}

namespace Pro.ExControls.UserControls.Filter
{
    public partial class FilterControl : UserControl
    {
    }
}

namespace Pro.ExControls.Controls
{
    public partial class MultTextBox : TextBox
    {
        public MultTextBox()
        {
            AcceptsReturn = true;
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>The list grid of the center views and windows.</summary>
    public class CustomDataGrid : DataGrid
    {
    }
}

namespace Editor.Application.CustomControls.JwComboBox
{
    /// <summary>Quick-search box over a list view: an editable combo box.</summary>
    public class QuickSearchComboBox : ComboBox
    {
        public QuickSearchComboBox()
        {
            IsEditable = true;
        }
    }
}

namespace Editor.Application.CustomControls.JwBusySign
{
    /// <summary>Busy sign laid over a list while it loads.</summary>
    public class EditorBusySign : ContentControl
    {
        public EditorBusySign()
        {
            Content = "正在加载...";
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
        }
    }
}

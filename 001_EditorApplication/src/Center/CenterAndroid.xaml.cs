/*
 * Code-behind for a WPF user control whose only logic is a constructor that loads the layout
 * defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.CustomDataGrid;
using System.Windows.Threading;
using Editor.Application.CustomControls.JwBusySign;
using Editor.Application.CustomControls.JwComboBox;
using Editor.Application.Operate.EditPanel;

namespace Editor.Application.Center
{
    /// <summary>
    /// CenterAndroid.xaml 的交互逻辑
    /// </summary>
    public partial class CenterAndroid : UserControl
    {
        public CenterAndroid()
        {
            // Builds the elements declared in XAML, so code using named elements must come after
            // this call.
            InitializeComponent();
        }
    }
}

/*
 * WPF user control whose code-behind only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
namespace Editor.Application.Center
{
    /// <summary>
    /// CenterHighlight.xaml 的交互逻辑
    /// </summary>
    public partial class CenterHighlight : UserControl
    {
        public CenterHighlight()
        {
            // Elements named in the XAML stay null until this call runs.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control whose only behavior is building its XAML-defined content when
 * it is constructed.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Editor.Application.Operate.ActionPanel;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using log4net;
using Editor.Application.Operate;
using Pro.ExControls.UserControls;
using Editor.Application.Center;
using Privonex.MainSDK;

namespace Editor.Application.Center
{
    /// <summary>
    /// CenterKeyword.xaml 的交互逻辑
    /// </summary>
    public partial class CenterKeyword : UserControl
    {
        public CenterKeyword()
        {
            // Loads the XAML markup; named elements stay null until this runs, so any constructor
            // code that uses them must come after it.
            InitializeComponent();
        }
    }
}

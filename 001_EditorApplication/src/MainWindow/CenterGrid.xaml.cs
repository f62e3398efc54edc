namespace Editor.Application.MainWindow
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Editor.Domain;
    using Editor.Domain.Common;
    using Pro.ExControls;

    /// <summary>
    /// CenterGrid.xaml 的交互逻辑
    /// </summary>
    public partial class CenterGrid : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CenterGrid"/> class.
        /// </summary>
        public CenterGrid()
        {
            IOC.Default.Print.RegisterTimeLog("控件CenterGrid[中间组件]=>加载控件开始");
            // The time-log entries around InitializeComponent measure how long the XAML and its
            // many tab panels take to build.
            this.InitializeComponent();
            IOC.Default.Print.RegisterTimeLog("控件CenterGrid[中间组件]=>加载控件结束");
        }
    }
}

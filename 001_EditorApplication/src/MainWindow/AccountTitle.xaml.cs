namespace Editor.Application.MainWindow
{
    using System.Windows.Controls;

    using Editor.Domain;
    using Editor.Domain.Common;

    /// <summary>
    /// AccountTitle.xaml 的交互逻辑
    /// </summary>
    public partial class AccountTitle : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountTitle"/> class.
        /// </summary>
        public AccountTitle()
        {
            // 加载控件方法
            IOC.Default.Print.RegisterTimeLog("控件AccountTitle[标题栏账户信息]=>加载控件开始");
            // The time-log entries around InitializeComponent measure how long the XAML takes to
            // load.
            this.InitializeComponent();
            IOC.Default.Print.RegisterTimeLog("控件AccountTitle[标题栏账户信息]=>加载控件结束");
        }
    }
}

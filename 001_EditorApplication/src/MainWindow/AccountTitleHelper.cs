/*
 * Connects an AccountTitle control to account actions. The constructor keeps the control and
 * subscribes its account-management button, which opens the account window through MainManager.
 * ToSetTile and ToClear later replace or empty that button's caption, so the button also shows the
 * account name. Every method logs its own exceptions through IOC.Default.Print.Error instead of
 * throwing.
 */
namespace Editor.Application.MainWindow
{
    using Editor.Application.Manager;
    using Editor.Domain;
    using Editor.Domain.Common;

    /// <summary>
    /// 账户标题栏帮助类
    /// </summary>
    public class AccountTitleHelper
    {
        /// <summary>
        /// 账户标题栏控件
        /// </summary>
        private AccountTitle accountTitle;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountTitleHelper"/> class.
        /// </summary>
        /// <param name="aControl">账户标题栏控件</param>
        public AccountTitleHelper(AccountTitle aControl)
        {
            try
            {
                // The control must be stored before LoadEvents reads it. With a null control the
                // subscription fails inside LoadEvents and is logged there, and later title
                // updates are skipped by their null checks.
                this.accountTitle = aControl;
                this.LoadEvents();
            }
            catch (System.Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        #region 方法

        /// <summary>
        ///  加载数据
        /// </summary>
        private void LoadEvents()
        {
            try
            {
                // 加载事件
                this.accountTitle.Button_AccountManage.Click += this.AccountManageButton_Click;
            }
            catch (System.Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// 显示账户管理窗口
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void AccountManageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                long aAccountIndex = 0;
                // The account index returned through the out parameter is discarded, because the
                // click only needs the window to be shown.
                MainManager.ToShowAccountWindow(out aAccountIndex);
            }
            catch (System.Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// 清理账户信息
        /// </summary>
        public void ToClear()
        {
            try
            {
                if (this.accountTitle != null)
                {
                    // WPF controls may only be changed on the thread that owns them, so the
                    // caption change is handed to InvokeHelper with the control at Normal
                    // dispatcher priority instead of being set directly.
                    InvokeHelper.Invoke(
                    this.accountTitle,
                    new System.Action(() =>
                    {
                        this.accountTitle.Button_AccountManage.Content = string.Empty;
                    }),
                    System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (System.Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改账户信息
        /// </summary>
        /// <param name="aName">账户信息</param>
        public void ToSetTile(string aName)
        {
            try
            {
                if (this.accountTitle != null)
                {
                    InvokeHelper.Invoke(
                    this.accountTitle,
                    new System.Action(() =>
                    {
                        // A null or empty name leaves the button blank, just as ToClear does.
                        this.accountTitle.Button_AccountManage.Content = aName;
                    }),
                    System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (System.Exception ex)
            {
                IOC.Default.Print.Error(ex);
            }
        }
        #endregion
    }
}

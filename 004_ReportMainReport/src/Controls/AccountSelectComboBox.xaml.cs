/*
 * Shows the chosen account on a button and opens a drop-down popup under it. Each button click
 * reloads an AccountSelectList inside the popup. Picking an entry in that list's ListBox_Account
 * stores it in SelectedItem, puts its name on the button, closes the popup and passes the account
 * ID to the SelectionChanged callback. ToSelect sets the selection from outside in the same way,
 * without touching the list. ToClear blanks the button and SelectedItem without raising the
 * callback. The popup and its content are built once, in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Report.Model.Common;
using Report.ExControls.Controls;
using System.Windows.Media.Effects;
using Report.MainReport.Log;
using System.Windows.Threading;


namespace Report.MainReport.Controls
{
    /// <summary>
    /// AccountSelect.xaml 的交互逻辑
    /// </summary>
    public partial class AccountSelectComboBox : UserControl
    {
        /// <summary>
        /// Built once in Inits and shared with the list, which receives it in its constructor;
        /// StaysOpen false lets a click outside close it.
        /// </summary>
        private SdtPopup popup;
        private AccountSelectList selectList;
        /// <summary>
        /// Null until a selection is made, after ToClear, and whenever the list's selection goes
        /// empty.
        /// </summary>
        public MAccountSelect SelectedItem;
        /// <summary>
        /// A single callback rather than an event: assigning SelectionChanged replaces any previous
        /// handler, and it is invoked only when non-null.
        /// </summary>
        private Action<long> selectionChanged;
        public Action<long> SelectionChanged
        {
            get { return selectionChanged; }
            set { selectionChanged = value; }
        }
        public AccountSelectComboBox()
        {
            InitializeComponent();
            Inits();
        }
        private void Inits()
        {
            try
            {
                popup = new SdtPopup();
                popup.PlacementTarget = Button_SelectAccount;
                popup.VerticalOffset = 3;
                popup.PopupAnimation = PopupAnimation.Slide;
                popup.StaysOpen = false;
                popup.PlacementTarget = Button_SelectAccount;
                selectList = new AccountSelectList(popup);
                selectList.ListBox_Account.SelectionChanged += ListBox_Account_SelectionChanged;
               
                // The 15-pixel side and bottom margins leave room around the rectangle for its
                // 15-pixel blur shadow inside the popup.
                Grid grid = new Grid();
                grid.Margin = new Thickness(15, 0, 15, 15);
                grid.Width = 270;
                grid.SnapsToDevicePixels = true;

                

              
                // The rectangle sits under the border in the same grid cell and only supplies the
                // shadow; the border on top holds the list.
                Rectangle rectangle = new Rectangle();
                rectangle.Fill = SystemColors.WindowBrush;
                rectangle.Effect = new DropShadowEffect()
                {
                    BlurRadius = 15,
                    Opacity = 0.20,
                    ShadowDepth = 0,
                };

                Border border = new Border()
                {
                    BorderThickness = new System.Windows.Thickness(1, 1, 1, 1),
                    CornerRadius = new System.Windows.CornerRadius(0),
                    BorderBrush = this.FindResource("BorderBrush") as Brush,
                    Background = Brushes.White,
                    SnapsToDevicePixels = true
                };

                border.Child = selectList;

                grid.Children.Add(rectangle);
                grid.Children.Add(border);
                popup.Child = grid;




                Button_SelectAccount.Click += Button_SelectAccount_Click;

            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(null, ex);
            }
        }

        void ListBox_Account_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Cleared first so that a selection that becomes empty, as when LoadData resets
            // ItemsSource, leaves SelectedItem null and fires no callback.
            SelectedItem = null;
            if (selectList.ListBox_Account.SelectedItem != null)
            {
                SelectedItem = selectList.ListBox_Account.SelectedItem as MAccountSelect;
                ShowAccount(SelectedItem.AccountName);
                if (popup.IsOpen)
                {
                    popup.IsOpen = false;
                }

                if (SelectionChanged!=null)
                {
                    SelectionChanged(SelectedItem.AccounID);
                }
                
            }
        }

        /// <summary>
        /// Reloads the accounts and settings on every open, so changes made since the last open
        /// show up in the list.
        /// </summary>
        void Button_SelectAccount_Click(object sender, RoutedEventArgs e)
        {
            if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }
            selectList.LoadData();
            popup.IsOpen = true;
        }
        /// <summary>
        /// 清除搜索条件
        /// </summary>
        public void ToClear()
        {
            try
            {
                // Only the button text goes through the Invoke helper at Normal priority;
                // SelectedItem is reset directly and SelectionChanged is not invoked.
                this.Invoke(() =>
                {
                    Button_SelectAccount.Content = "";
                }, System.Windows.Threading.DispatcherPriority.Normal);

                SelectedItem = null;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
           
        }
        private void ShowAccount(string aName)
        {
            try
            {
                this.Invoke(() =>
                {
                    Button_SelectAccount.Content = aName;
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        /// <summary>
        /// 返回选择的项
        /// </summary>
        /// <returns></returns>
        public MAccountSelect GetSelectAccount()
        {
            return SelectedItem;
        }

        /// <summary>
        /// 设置选择
        /// </summary>
        /// <param name="aModel"></param>
        public void ToSelect(MoudleAccountViewModel aModel)
        {
            // Builds a fresh MAccountSelect from the view model instead of selecting a list entry,
            // so the list's highlight is unchanged; e.g. VAccountID 1001 and VAccountName "Shop"
            // put "Shop" on the button and pass 1001 to SelectionChanged.
            ShowAccount(aModel.VAccountName);
            SelectedItem = new MAccountSelect() { 
                 AccounID =aModel.VAccountID, AccountName =aModel.VAccountName
            };
            if (SelectionChanged != null)
            {
                SelectionChanged(SelectedItem.AccounID);
            }
        }
    }
}

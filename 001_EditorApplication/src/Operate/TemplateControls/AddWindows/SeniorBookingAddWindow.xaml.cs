/*
 * Drives a popup that adds one senior booking record, following the same flow as the banner
 * window: a group tree limited to account, plan and unit nodes, a model edited in MyControl, and a
 * save button. The tree loads on the window's Loaded event and is re-filtered from a newly built
 * search task whenever the search box fires or a status radio button is checked. Save reads the
 * selected groups, validates the booking model, prepares it and passes it to AddCommand, and the
 * window closes from that command's completion callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editor.Application.Command;
using Editor.Application.CustomControls.JwSearchTextBox;
using Editor.Application.MainWindow;
using Editor.Bll.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.ExControls.Windows;
using Editor.BLL.EditorDB;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    /// <summary>
    /// SeniorBookingAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorBookingAddWindow : PopupWindow
    {
        /// <summary>
        /// Key passed to every tree, control, validation, preparation and add call in this window.
        /// </summary>
        private DBKey mKey;

        /// <summary>
        /// Holds the caller's group ids for the initial tree load, then the tree's selected groups
        /// after each save.
        /// </summary>
        private List<long> mParents;

        private EditorSelectTreeHelper mTreeHelper;

        public SeniorBookingAddWindow(DBKey aKey, List<long> aParents)
        {
            InitializeComponent();
            this.mKey = aKey;
            this.mParents = aParents;
            this.InitWindow();
        }

        #region 初始化

        private void InitWindow()
        {
            try
            {
                this.mTreeHelper = new EditorSelectTreeHelper(this.MySelectTree, new EDataType[] { EDataType.Account, EDataType.Plan, EDataType.Unit });
                // Checked handlers are attached after this line, so this initial check triggers no
                // filtering.
                this.radioButton_All.IsChecked = true;
                this.radioButton_All.Checked += new RoutedEventHandler(this.RadioButtonAll_Checked);
                this.radioButton_Empty.Checked += new RoutedEventHandler(this.RadioButtonEmpty_Checked);
                this.radioButton_Effective.Checked += new RoutedEventHandler(this.RadioButtonEffective_Checked);
                this.radioButton_Pause.Checked += new RoutedEventHandler(this.RadioButtonPause_Checked);
                this.Button_Save.Click += new RoutedEventHandler(this.ButtonSave_Click);
                this.Button_Cancel.Click += new RoutedEventHandler(this.ButtonCancel_Click);
                this.Loaded += new RoutedEventHandler(this.Window_Loaded);
                this.MyControl.InitControl(this.mKey, this);
                this.TextBox_Search.SearchEvent = new Action<string>(this.OnSearch);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        /// <summary>
        /// 点击搜索时事件
        /// </summary>
        private void OnSearch(string aText)
        {
            // Ignores the passed text; FilterTree takes the trimmed text straight from the search
            // box.
            this.FilterTree();
        }

        /// <summary>
        /// 过滤树
        /// </summary>
        private void FilterTree()
        {
            try
            {
                TreeViewSearchTask aTask = new TreeViewSearchTask();
                aTask.Key = this.mKey;
                string aText = this.TextBox_Search.GetSearchTextTrim();
                aTask.Search[TreeViewSearchType.IsContainsText] = aText;
                // When a status other than All is checked, one more criterion is added, tested in
                // the order Empty, Effective, Pause. For example, empty text with Pause checked
                // gives an empty contains-text value plus the pause criterion.
                if (this.radioButton_All.IsChecked != true)
                {
                    if (this.radioButton_Empty.IsChecked == true)
                    {
                        // Empty matches nodes whose exist status for senior booking data is 0.
                        aTask.Search[TreeViewSearchType.UseIsExist] = new TreeViewSearchExist
                        {
                            Type = EDataType.SeniorBooking,
                            ExistStatus = 0
                        };
                    }
                    else if (this.radioButton_Effective.IsChecked == true)
                    {
                        aTask.Search[TreeViewSearchType.IsOnlineStatus] = EOnlineStatus.Effective;
                    }
                    else if (this.radioButton_Pause.IsChecked == true)
                    {
                        aTask.Search[TreeViewSearchType.IsPause] = EPause.pause;
                    }

                }

                this.mTreeHelper.ToSearch(aTask);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        /// <summary>
        /// All four handlers rebuild the whole filter; since FilterTree reads every button's state,
        /// only the newly checked button's event is needed.
        /// </summary>
        private void RadioButtonAll_Checked(object sender, RoutedEventArgs e)
        {
            this.FilterTree();
        }

        private void RadioButtonEffective_Checked(object sender, RoutedEventArgs e)
        {
            this.FilterTree();
        }

        private void RadioButtonEmpty_Checked(object sender, RoutedEventArgs e)
        {
            this.FilterTree();
        }

        private void RadioButtonPause_Checked(object sender, RoutedEventArgs e)
        {
            this.FilterTree();
        }

        /// <summary>
        /// The id list from AddCommand is not read; the window is closed through InvokeHelper at
        /// Normal dispatcher priority.
        /// </summary>
        private void OnAddCompleted(List<long> obj)
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, new Action(this.CloseWindow), System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loading waits for the Loaded event and uses the key and group ids given to the
                // constructor.
                this.mTreeHelper.ToLoadAsyn(this.mKey, this.mParents);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The groups chosen in the tree replace the ones given at construction; an empty
                // or null selection stops the save.
                this.mParents = this.mTreeHelper.GetSelectGroupIndex();
                if (this.mParents == null || this.mParents.Count == 0)
                {
                    MessageDialog.Show("请指定添加到的分组", "村火小助手", MessageBoxButton.OK);
                    return;
                }

                MSeniorBooking aDM = this.MyControl.GetDataModel();
                ValidResult aValid = SeniorBookingValidate.Validate(this.mKey, aDM);
                // Only a non-null error result blocks the save; a missing message is shown as an
                // empty dialog.
                if (aValid != null && aValid.IsError)
                {
                    string aMsg = "";
                    if (!string.IsNullOrEmpty(aValid.Message))
                    {
                        aMsg = aValid.Message;
                    }

                    MessageDialog.Show(aMsg);
                    return;
                }

                // An exception from preparation, already logged there, is logged again by the
                // catch below, leaving the window open.
                MSeniorBooking aNewDM = this.PrepareDataModel(this.mKey, aDM);
                // Closing happens later, when AddCommand invokes OnAddCompleted.
                AddCommand.AddSeniorBooking(this.mKey, this.mParents, aNewDM, this.OnAddCompleted);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
            }
        }

        /// <summary>
        /// The model is changed in place and returned; if one step throws, the error is logged and
        /// thrown on, so the partly prepared model is not added.
        /// </summary>
        private MSeniorBooking PrepareDataModel(DBKey a, MSeniorBooking aSeniorBooking)
        {
            try
            {
                //设置预备默认值
                BSeniorBooking.SetAddDefault(a, aSeniorBooking);

                //更新重复简介
                BSeniorBooking.UpdateRepeat(aSeniorBooking);

                //更新反查简介
                BSeniorBooking.UpdateBak(aSeniorBooking);
            }
            catch (Exception ex)
            {
                MyLogger.Print.Error(ex);
                throw;
            }

            return aSeniorBooking;
        }

        #endregion
        private void CloseWindow()
        {
            this.Close();
        }
    }
}

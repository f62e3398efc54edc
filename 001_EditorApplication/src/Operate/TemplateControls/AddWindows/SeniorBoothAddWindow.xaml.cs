/*
 * Creates a new senior-booth record and attaches it under group nodes picked in a selection tree.
 * The constructor stores the key and initial parent ids, builds a tree helper over AnyCity, Plan
 * and AdGroup nodes, wires the filter, button and search handlers, and initialises the editing
 * control. Once Loaded fires, the tree loads asynchronously. Each filter or search change rebuilds
 * a search task for the helper. Save takes the selected groups, validates and finalises the edited
 * model, then hands it to AddCommand, whose completion callback closes the window.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Collections.Generic;
using Pro.ExControls.Windows;
using System.Windows.Controls.Primitives;
using Editor.Application.MainWindow;
using Editor.Application.Command;
using Editor.BLL.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Bll.Validate.Template;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    public partial class SeniorBoothAddWindow
    {
        /// <summary>
        /// Database key used for tree loading, searching, validation, saving and the add command
        /// alike.
        /// </summary>
        private DBKey OutKey;
        /// <summary>
        /// Starts as the constructor's parent ids, which ToLoadAsyn receives on Loaded;
        /// Button_Save_Click overwrites it with the tree's current group selection before creating.
        /// </summary>
        private List<long> OutParentNodes;
        private EditorSelectTreeHelper MyTreeHelper;

        /// <summary>
        /// 初始化
        /// </summary>
        public SeniorBoothAddWindow(DBKey aKey, List<long> aParents)
        {
            InitializeComponent();

            this.OutKey = aKey;
            this.OutParentNodes = aParents;

            // Must follow InitializeComponent, because LoadCommon uses the XAML-defined controls,
            // which are null before it.
            this.LoadCommon();
        }

        private void LoadCommon()
        {
            try
            {
                this.MyTreeHelper = new EditorSelectTreeHelper(this.MySelectTree, new EDataType[] { EDataType.AnyCity, EDataType.Plan, EDataType.AdGroup });

                // All is checked before the Checked handlers are attached, so no search runs
                // during construction; the first tree content comes from ToLoadAsyn in
                // CustomWindow_Loaded.
                this.radioButton_All.IsChecked = true;

                this.radioButton_All.Checked += radioButton_All_Checked;
                this.radioButton_Empty.Checked += radioButton_Empty_Checked;
                this.radioButton_Effective.Checked += radioButton_Effective_Checked;
                this.radioButton_Pause.Checked += radioButton_Pause_Checked;
                this.Button_Save.Click += Button_Save_Click;
                this.Button_Cancel.Click += Button_Cancel_Click;
                this.Loaded += CustomWindow_Loaded;

                this.MyControl.InitControl(this.OutKey, this);
                this.TextBox_Search.SearchEvent = TextBox_Search_SearchEvent;
            }
            catch (Exception ex)
            {
                // A setup failure is only logged; the window still opens, possibly with some
                // handlers never attached.
                DataProvider.Default.Print.Error(ex);
            }
        }

        private void TextBox_Search_SearchEvent(string obj)
        {
            DoSearch();
        }

        private void DoSearch()
        {
            try
            {
                // A new task per search means criteria from an earlier filter choice never carry
                // over: the name text plus at most one radio-button criterion.
                TreeViewSearchTask tempTask = new TreeViewSearchTask();
                tempTask.Key = this.OutKey;

                string text = this.TextBox_Search.GetSearchTextTrim();

                tempTask.Search[TreeViewSearchType.SearchName] = text;

                // IsChecked is bool?, hence the comparison with true. All adds nothing, so only
                // the name filter applies; Empty adds an exist criterion with ExistStatus 0 for
                // the SeniorBooth type.
                if (this.radioButton_All.IsChecked == true)
                {
                    //不处理
                }
                else if (this.radioButton_Empty.IsChecked == true)
                {
                    //可用
                    tempTask.Search[TreeViewSearchType.SearchExist] = new TreeViewSearchExist() { ExistStatus = 0, Type = EDataType.SeniorBooth };
                }
                else if (this.radioButton_Effective.IsChecked == true)
                {
                    tempTask.Search[TreeViewSearchType.SearchStatus] = EOnlineStatus.Effective;
                }
                else if (this.radioButton_Pause.IsChecked == true)
                {
                    tempTask.Search[TreeViewSearchType.SearchPause] = EPause.pause;
                }

                this.MyTreeHelper.ToSearch(tempTask);
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// Each Checked handler re-runs DoSearch, which reads whichever option is now checked.
        /// </summary>
        private void radioButton_All_Checked(object sender, RoutedEventArgs e)
        {
            this.DoSearch();
        }
        private void radioButton_Effective_Checked(object sender, RoutedEventArgs e)
        {
            this.DoSearch();
        }
        private void radioButton_Empty_Checked(object sender, RoutedEventArgs e)
        {
            this.DoSearch();
        }
        private void radioButton_Pause_Checked(object sender, RoutedEventArgs e)
        {
            this.DoSearch();
        }

        /// <summary>
        /// Completion callback passed to AddCommand.CreateAdvanceBooth; its list argument is
        /// ignored. Close goes through InvokeHelper.InvokeOnCheck with this window, since WPF only
        /// allows Close on the window's own thread.
        /// </summary>
        private void TreeHelper_CreateGroupChildrenFinished(List<long> obj)
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    //关闭窗口
                    Close();
                });
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
            }
        }

        private void CustomWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.MyTreeHelper.ToLoadAsyn(this.OutKey, this.OutParentNodes);
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
            }
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
            }
        }

        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //设置目标树节点
                this.OutParentNodes = this.MyTreeHelper.GetSelectGroupIndex();
                // With no group selected, the user is prompted and nothing is validated, saved or
                // created.
                if (this.OutParentNodes == null || this.OutParentNodes.Count == 0)
                {
                    MessageDialog.Show(@"请选择组节点后，再进行创建！", "创建提示", MessageBoxButton.OK);
                    return;
                }

                //获取当前数据
                MSeniorBooth mDataModel = this.MyControl.GetDataModel();

                //验证数据
                ValidResult validResult = SeniorBoothValidate.Validate(this.OutKey, mDataModel);
                // A null result counts as valid; an error without a message still shows a dialog,
                // with empty text.
                if (validResult != null && validResult.IsError)
                {
                    string message = "";
                    if (!string.IsNullOrEmpty(validResult.Message))
                    {
                        message = validResult.Message;
                    }
                    MessageDialog.Show(message);
                    return;
                }

                //保存数据
                MSeniorBooth newItem = SaveDataModel(this.OutKey, mDataModel);

                //UI创建Group
                AddCommand.CreateAdvanceBooth(this.OutKey, this.OutParentNodes, newItem, this.TreeHelper_CreateGroupChildrenFinished);
            }
            catch (Exception ex)
            {
                // Any exception from validation, saving or AddCommand is logged and the window
                // stays open, since Close is never reached.
                DataProvider.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存新数据
        /// </summary>
        private MSeniorBooth SaveDataModel(DBKey aKey, MSeniorBooth mDataModel)
        {
            try
            {
                // Defaults are applied first so the repeat and backup updates below work on a
                // completed model; all three mutate the same instance.
                BSeniorBooth.SetAddDefault(aKey, mDataModel);

                //修改重复性，然后去找重复项
                BSeniorBooth.UpdateRepeat(mDataModel);

                BSeniorBooth.UpdateBak(mDataModel);
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
                // Rethrown so Button_Save_Click stops before AddCommand; the error is therefore
                // logged twice.
                throw;
            }

            // Returns the same instance that was passed in, now carrying the defaults and updates.
            return mDataModel;
        }
    }
}

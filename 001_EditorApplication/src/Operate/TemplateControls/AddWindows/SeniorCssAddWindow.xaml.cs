/*
 * Creates a new senior-CSS record and places it under group nodes chosen in a selection tree.
 * Construction keeps the key and initial parent ids, builds a tree helper over AnyCity, Plan and
 * AdGroup nodes, attaches filter, button and search handlers, and initialises the editing control.
 * Once the window is loaded, the tree loads asynchronously. Every filter or search change sends a
 * freshly built search task to the helper. Saving reads the selected groups, validates and
 * finalises the model, then passes it to AddCommand, whose callback closes the window.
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
    public partial class SeniorCssAddWindow
    {
        /// <summary>
        /// Key shared by tree loading, search, validation, saving and AddCommand.CreateSeniorCss.
        /// </summary>
        private DBKey OutKey;
        /// <summary>
        /// Holds the constructor's parent ids until Loaded passes them to ToLoadAsyn;
        /// Button_Save_Click replaces them with the tree's selected groups.
        /// </summary>
        private List<long> OutParentNodes;
        private EditorSelectTreeHelper MyTreeHelper;

        public SeniorCssAddWindow(DBKey aKey, List<long> aParents)
        {
            this.InitializeComponent();

            this.OutKey = aKey;
            this.OutParentNodes = aParents;

            // Called after InitializeComponent, because Common touches controls created from XAML.
            this.Common();
        }

        private void Common()
        {
            try
            {
                this.MyTreeHelper = new EditorSelectTreeHelper(this.MySelectTree, new EDataType[] { EDataType.AnyCity, EDataType.Plan, EDataType.AdGroup });
                
                // Checking All before subscribing keeps construction from triggering a search; the
                // tree is first filled by ToLoadAsyn on Loaded.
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
                // Setup errors are only logged, so the window may open with some handlers never
                // attached.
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
                // Built from scratch on each search, so at most the trimmed name and one
                // radio-button criterion are applied.
                TreeViewSearchTask tempTask = new TreeViewSearchTask();
                tempTask.Key = this.OutKey;

                string text = this.TextBox_Search.GetSearchTextTrim();

                tempTask.Search[TreeViewSearchType.SearchName] = text;

                // IsChecked is nullable, hence the comparison with true. All leaves only the name
                // filter; Empty filters on ExistStatus 0 for the SeniorCss type.
                if (this.radioButton_All.IsChecked == true)
                {
                    //不处理
                }
                else if (this.radioButton_Empty.IsChecked == true)
                {
                    //可用
                    tempTask.Search[TreeViewSearchType.SearchExist] = new TreeViewSearchExist() { ExistStatus = 0, Type = EDataType.SeniorCss };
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
        /// All four handlers simply re-run DoSearch, which reads the option that is checked at that
        /// moment.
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
        /// Callback for AddCommand.CreateSeniorCss; the list is unused. InvokeHelper.InvokeOnCheck
        /// routes Close to the window's thread, where WPF requires it to run.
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
                // The tree is loaded only after the window is loaded, using the parent ids stored
                // at construction.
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
                // An empty or null selection aborts with a prompt before any validation or saving.
                if (this.OutParentNodes == null || this.OutParentNodes.Count == 0)
                {
                    MessageDialog.Show(@"请选择组节点后，再进行创建！", "创建提示", MessageBoxButton.OK);
                    return;
                }

                //获取当前数据
                MSeniorCss mDataModel = this.MyControl.GetDataModel();

                //验证数据
                ValidResult validResult = SeniorCssValidate.Validate(this.OutKey, mDataModel);
                // A null validation result is treated as success; an error whose message is empty
                // still shows an empty dialog.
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
                MSeniorCss newSeniorCss = SaveDataModel(this.OutKey, mDataModel);

                //UI创建Group
                AddCommand.CreateSeniorCss(this.OutKey, this.OutParentNodes, newSeniorCss, this.TreeHelper_CreateGroupChildrenFinished);
            }
            catch (Exception ex)
            {
                // Exceptions from validation, saving or creation are logged, and the window is not
                // closed.
                DataProvider.Default.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存新数据
        /// </summary>
        private MSeniorCss SaveDataModel(DBKey aKey, MSeniorCss mDataModel)
        {
            try
            {
                // Defaults go on first, then the repeat and backup updates, all mutating the model
                // read from MyControl.
                BSeniorCss.SetAddDefault(aKey, mDataModel);

                //修改重复性，然后去找重复项
                BSeniorCss.UpdateRepeat(mDataModel);

                BSeniorCss.UpdateBak(mDataModel);
            }
            catch (Exception ex)
            {
                DataProvider.Default.Print.Error(ex);
                // Rethrowing prevents Button_Save_Click from calling AddCommand with a partly
                // saved model; the caller logs the error again.
                throw;
            }

            // The returned object is the same instance received, now updated by the three
            // BSeniorCss calls.
            return mDataModel;
        }
    }
}

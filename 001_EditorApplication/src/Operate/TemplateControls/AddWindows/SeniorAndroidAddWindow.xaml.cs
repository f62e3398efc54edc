/*
 * Runs a popup that adds one SeniorAndroid item under groups picked in a tree of campaigns, plans
 * and groups. The constructor builds the tree helper, wires the filter radio buttons, buttons and
 * search box, and hands the key to MyControl; the tree itself loads only once the Loaded event
 * fires. The search text and the checked radio button are combined into one TreeViewSearchTask
 * whenever either changes. Saving reads the tree selection, validates the model from MyControl,
 * fills it through New and passes it to AddCommand.Add, whose callback closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using Pro.ExControls.Windows;

using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.BLL.EditorDB;
using Editor.Application.MainWindow;
using System.Windows.Threading;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Application.Command;
using Editor.Bll.Validate.Template;


namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    /// <summary>
    /// SeniorAndroidAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidAddWindow : PopupWindow
    {
        /// <summary>
        /// Data key shared by the tree load, the search task, MyControl, validation and the add
        /// command; set once in the constructor.
        /// </summary>
        private DBKey key;
        /// <summary>
        /// Parent keys from the caller, used for the first tree load; replaced by the tree's
        /// selected groups when Save is clicked.
        /// </summary>
        private List<long> parentKeys;

        private EditorSelectTreeHelper m_EditorTree;

        public SeniorAndroidAddWindow(DBKey aKey,List<long> aParents)
        {
            InitializeComponent();

            key = aKey;
            parentKeys = aParents;

            try
            {
                // The tree helper is limited to the campaign, plan and group levels. If anything
                // in this block throws, it is logged and the wiring after that point is skipped,
                // but the window still opens.
                m_EditorTree = new EditorSelectTreeHelper(MySelectTree, new EDataType[] { EDataType.Campaign, EDataType.AdPlan, EDataType.AdGroup });

                //搜索框
                radioButton_All.IsChecked = true;
                // The handlers are attached only after All has been checked, so that initial check
                // does not start a search.
                radioButton_All.Checked += RadioButton_All_Checked;
                radioButton_Empty.Checked += RadioButton_All_Checked;
                radioButton_Effective.Checked += RadioButton_All_Checked;
                radioButton_Pause.Checked += RadioButton_All_Checked;

                Button_Save.Click += Button_OK_Click;
                Button_Cancel.Click += Button_Cancel_Click;
                // The tree is loaded from the Loaded handler, not here.
                Loaded += SeniorAndroidAddWindow_Loaded;
                MyControl.InitControl(key, this);

                TextBox_Search.SearchEvent = _SearchEvent;
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }

        void _SearchEvent(string txt)
        {
            try
            {
                // A new task is built on each call from the trimmed search text, stored under Key,
                // plus at most one status filter taken from the checked radio button.
                TreeViewSearchTask task = new TreeViewSearchTask();
                task.Key = key;

                // The text is read from the box rather than from the argument, so radio changes,
                // which pass null, still keep the current search text.
                string searchtext = TextBox_Search.GetSearchTextTrim();
                task.Search.SafeAdd(TreeViewSearchType.Key, searchtext);

                // All adds no status filter, so only the text applies.
                if (radioButton_All.IsChecked == true)
                {

                }
                else if (radioButton_Empty.IsChecked == true)
                {
                    // Empty adds an Exist filter with status 0 for the SeniorAndroid type.
                    var search = new TreeViewSearchExist() { ExistStatus = 0, Type = EDataType.SeniorAndroid };
                    task.Search.SafeAdd(TreeViewSearchType.Exist, search);
                }
                else if (radioButton_Effective.IsChecked == true)
                {
                    task.Search.SafeAdd(TreeViewSearchType.Online, EOnlineStatus.Sync);
                }
                else if (radioButton_Pause.IsChecked == true)
                {
                    task.Search.SafeAdd(TreeViewSearchType.Pause, EPause.pause);
                }

                m_EditorTree.ToSearch(task);
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }

        void RadioButton_All_Checked(object sender, RoutedEventArgs e)
        {
            // All four radio buttons share this handler; it reruns the search with the newly
            // checked status.
            _SearchEvent(null);
        }

        void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Overwrites the caller's keys with the groups now selected; these become the
                // parents the new item is added under.
                parentKeys = m_EditorTree.GetSelectGroupIndex();

                // A null or empty selection stops here with a prompt, before anything is validated
                // or sent.
                if (parentKeys == null || parentKeys.Count == 0)
                {
                    MessageDialog.Show(ResWord.Fetch(ResWord._noSelect), ResWord.Fetch(ResWord._noSelectTip), MessageBoxButton.OK);
                    return;
                }

                var model = MyControl.GetDataModel();

                var valid = SeniorAndroidValidate.Validate(key, model);
                // A null result counts as passing. An error with no message still shows a dialog,
                // with empty text.
                if (valid != null && valid.IsError)
                {
                    string msg = "";
                    if (!string.IsNullOrEmpty(valid.Message))
                        msg = valid.Message;
                    MessageDialog.Show(msg);
                    return;
                }

                // If New throws, the catch below logs it and the window stays open.
                var entity = New(key, model);

                // The window is not closed here; closing waits for _Callback_Cmd.
                AddCommand.Add(key, parentKeys, entity, _Callback_Cmd);
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }

        /// <summary>
        /// Applies defaults, then the repeat and backup fields, in that order, to the model passed
        /// in and returns that same instance. If a step throws, the error is logged and thrown on,
        /// so the partly updated model is not sent.
        /// </summary>
        MSeniorAndroid New(DBKey aKey, MSeniorAndroid addModel)
        {
            try
            {
                BSeniorAndroid.SetAddDefault(aKey, addModel);
                BSeniorAndroid.UpdateRepeat(addModel);
                BSeniorAndroid.UpdateBak(addModel);
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
                throw;
            }
            return addModel;
        }

        void SeniorAndroidAddWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loads the tree asynchronously, passing the parent keys given by the caller.
                m_EditorTree.ToLoadAsyn(key, parentKeys);
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }

        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }

        void _Callback_Cmd(List<long> obj)
        {
            try
            {
                // Close is routed through InvokeHelper at normal dispatcher priority instead of
                // being called directly, because this runs as the add command's callback.
                InvokeHelper.InvokeOnCheck(this, new Action(() =>
                {
                    Close();
                }), DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogService.Instance.Print.Error(ex);
            }
        }
    }
}

/*
 * Adds one MSeniorGolden item under groups chosen in a selection tree. The constructor stores the
 * key and parent ids, then Init wires the radio filters and the search box to ToSearch, defers the
 * tree load to the Loaded event and binds MyControl to the key. On save, the tree's selected group
 * ids replace _groupIndex, and the form model is validated, given defaults by InitVal and handed
 * to AddCommand.ToAdd, whose callback AddCallAction closes the window. Each handler catches and
 * logs its own exceptions; InitVal alone rethrows after logging.
 */
using System;
using System.Collections.Generic;
using System.Windows;
 
using Editor.Application.MainWindow;
using Editor.BLL.EditorDB;
using Editor.Bll.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
 
using Pro.Log4Net;
using Pro.ExControls.Windows;
using Editor.Application.Command;
using System.Collections.Concurrent;
using System.Windows.Threading;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
   public partial class SeniorGoldenAddWindow
    {
        /// <summary>
        /// Database key used by every step: tree loading, search tasks, control setup, validation,
        /// default filling and the add command.
        /// </summary>
        private DBKey _key;
        //分组树状态
        private List<long> _groupIndex;

        /// <summary>
        /// 分组的选择树状态
        /// </summary>
        private EditorSelectTreeHelper _treeHelper;

       /// <summary>
       /// Order matters: InitializeComponent must create the named controls before Init touches
       /// them, and both fields must be set before Init, because MyControl.InitControl reads _key
       /// at once and the Loaded handler reads both fields later.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public SeniorGoldenAddWindow(DBKey aKey, List<long> aParents)
        {
            InitializeComponent();
            _key = aKey;
            _groupIndex = aParents;
            this.Init();
        }

       /// <summary>
       /// Wires all events once; if any step throws, it is logged and the steps after it are
       /// skipped, leaving the window only partly wired.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private void Init()
        {
            try
            {

                _treeHelper = new EditorSelectTreeHelper(MySelectTree, new EDataType[] { EDataType.BianXian, EDataType.BiaoTi, EDataType.MiaoShu });
                // This is set before the Checked handlers below are attached, so the initial check
                // does not start a search.
                radioButton_All.IsChecked = true;
                // 全部选择
                radioButton_All.Checked += (a, b) => this.ToSearch();
                //空值选择
                this.radioButton_Empty.Checked += (a, b) => this.ToSearch();
                //生效选择
                this.radioButton_Effective.Checked += (a, b) => this.ToSearch();
                //暂停选择
                this.radioButton_Pause.Checked += (a, b) => this.ToSearch();
                //保存
                Button_Save.Click += Button_Save_Click;
                //取消
                Button_Cancel.Click += Button_Cancel_Click;
                // The tree is filled only after the window has loaded, using the parent ids given
                // to the constructor; exceptions thrown by the call itself are logged here.
                Loaded += (a, b) =>
                {
                    try
                    {
                        _treeHelper.ToLoadAsyn(_key, _groupIndex);
                    }
                    catch (Exception Exception)
                    {
                        MainSdk.Instance.Print.Error(Exception);
                    }
                };
                //初始化模板
                MyControl.InitControl(_key, this);
                // The search box callback ignores its argument and reruns the same ToSearch as the
                // radio buttons, so the text and the chosen filter are always applied together.
                this.TextBox_Search.SearchEvent = (a) => ToSearch();
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
            }
        }

       /// <summary>
       /// Builds a fresh TreeViewSearchTask on each call, so no filter from an earlier search
       /// carries over. The Text entry is always set from the trimmed box text, and the else-if
       /// chain adds at most one more entry, with the All option adding none. Example: Pause
       /// checked and text "abc" give the entries Text = "abc" and IsPause = EPause.EPause.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private void ToSearch() //搜索查询
        {
            try
            {
                TreeViewSearchTask aSearchTask = new TreeViewSearchTask();
                aSearchTask.Key = _key;
                //1、搜索内容变化
                string key = this.TextBox_Search.GetSearchTextTrim();
                aSearchTask.Search[TreeViewSearchType.Text] = key;
                //在这里处理三个过滤条件  
                //1、搜索内容变化
                //2、网站在线变化
                //3、状态暂停
                //4、创意存在性 
                if (radioButton_All.IsChecked == true)
                { }
                else
                    if (radioButton_Empty.IsChecked == true)
                    {
                        // The empty filter matches groups where no SeniorGolden item exists
                        // (ExistStatus 0).
                        TreeViewSearchExist exist = new TreeViewSearchExist();
                        exist.ExistStatus = 0;//0代表不存在的
                        exist.Type = EDataType.SeniorGolden;
                        aSearchTask.Search[TreeViewSearchType.InExist] = exist;
                    }
                    else
                        if (radioButton_Effective.IsChecked == true)
                        {
                            //1代表所有的状态，传入302 ，这是树搜索的一个特殊处理
                            EOnlineStatus ActionData = EOnlineStatus.Group_Effective;
                            aSearchTask.Search[TreeViewSearchType.IsOnline] = ActionData;
                        }
                        else
                            if (radioButton_Pause.IsChecked == true)
                            {
                                EPause ActionData = EPause.EPause;
                                aSearchTask.Search[TreeViewSearchType.IsPause] = ActionData;
                            }
                _treeHelper.ToSearch(aSearchTask);
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
            }
        }

       /// <summary>
       /// Completion callback passed to AddCommand.ToAdd; the id list it receives is not read, and
       /// the close goes through InvokeHelper at Normal dispatcher priority instead of a direct
       /// Close call.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private void AddCallAction(System.Collections.Generic.List<long> obj)
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, () => this.Close(), DispatcherPriority.Normal);
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
            }
        }

       /// <summary>
       /// Closes without saving; nothing has been added at this point, because adding happens only
       /// in Button_Save_Click.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
            }
        }



       /// <summary>
       /// Steps run in this order: read the selected groups and stop with a prompt if there are
       /// none, then read and validate the form model, fill in defaults, and add. Each early return
       /// leaves the window open so the user can correct the input.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //获取分组的状态
                _groupIndex = _treeHelper.GetSelectGroupIndex();
                // The tree selection replaces the ids from the constructor, so an empty or null
                // selection stops here even if the window was opened with parents.
                if (_groupIndex == null || _groupIndex.Count == 0)
                {
                    MessageDialog.Show("请选择一个分组项", "保存", MessageBoxButton.OK);
                    return;
                }
                //获取数据
                MSeniorGolden aModel = this.MyControl.GetDataModel();
                //验证数据
                ValidResult aResult = SeniorGoldenValidate.Validate(_key, aModel);
                // A null result counts as valid, and an error with no message still shows a
                // dialog, with empty text.
                if (aResult != null && aResult.IsError)
                {
                    string aStr = "";
                    if (!string.IsNullOrEmpty(aResult.Message))
                    {
                        aStr = aResult.Message;
                    }
                    MessageDialog.Show(aStr);
                    return;
                }
                MSeniorGolden Item2Add = this.InitVal(_key, aModel);
                // The window closes only when AddCommand calls AddCallAction back; until then it
                // stays open.
                AddCommand.ToAdd(_key, _groupIndex, Item2Add, AddCallAction);
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
            }
        }

       /// <summary>
       /// Fills the model in place with SetAddDefault, UpdateRepeat and UpdateBak, in that order,
       /// and returns the same instance. A failure is logged here and rethrown, so the catch in
       /// Button_Save_Click logs it a second time.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private MSeniorGolden InitVal(DBKey aKey, MSeniorGolden aModel)
        {
            try
            {
                BSeniorGolden.SetAddDefault(aKey, aModel);
                BSeniorGolden.UpdateRepeat(aModel);
                BSeniorGolden.UpdateBak(aModel);
            }
            catch (Exception Exception)
            {
                MainSdk.Instance.Print.Error(Exception);
                throw;
            }
            // A failed step is thrown on above, so a partly updated model is never added.
            return aModel;
        }
    }
}

/*
 * Provides a popup window for adding an Android record. The user chooses target directory nodes in
 * a tree limited to Group, Menu and Pty data types, and fills in the form hosted in MyControl.
 * Once the window is Loaded, the tree loads asynchronously from the key and parent ids passed to
 * the constructor. The search box and the four status radio buttons each rebuild a
 * TreeViewSearchTask and re-run the search. Saving reads the selected group ids, validates the
 * form model and applies the BAndroid defaults and updates, then passes the model to
 * Command.AddCommand.Add with a callback that closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using System.Windows;
using Editor.Domain.EditorDB;
using System.Windows.Controls;
using Editor.Application.CustomControls.JwSearchTextBox;
using Pro.ExControls.Windows;
using Editor.Application.MainWindow;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Bll.Validate.Template;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    /// <summary>
    /// Android添加框
    /// </summary>
    public partial class AndroidAddWindow : PopupWindow
    {
        #region 加载

        /// <summary>
        /// The same key is passed to the form control, the tree load, every search, validation and
        /// the business-layer save, so all of them work against one key.
        /// </summary>
        private DBKey _CurrentKey = null;//皮肤编号
        /// <summary>
        /// Holds the parent ids from the constructor, which the initial tree load uses.
        /// Button_Save_Click later overwrites it with the ids selected in the tree, before the add
        /// command runs.
        /// </summary>
        private List<long> _Parents;
        /// <summary>
        /// Created in Init. It stays null in design mode because Init returns before creating it,
        /// and in that case the Loaded handler that uses it is never attached.
        /// </summary>
        private EditorSelectTreeHelper _TreeHelper;

        public AndroidAddWindow(DBKey aKey, List<long> aParents)
        {
            DesignerUtils.OnlyLoadComplete();
            InitializeComponent();
            _CurrentKey = aKey;
            _Parents = aParents;
            Init();
        }

        void Init()
        {
            if (Apps.IsDesignMode) return;
            try
            {
                _TreeHelper = new EditorSelectTreeHelper(MySelectTree, new EDataType[]
                {
                    EDataType.Group,
                    EDataType.Menu,
                    EDataType.Pty,
                });
                //搜索相关
                radioButton_All.IsChecked = true;
                // These subscriptions come after IsChecked is set to true, so that first check
                // does not start a search before the tree has loaded. The first filter runs only
                // when the user changes a radio button or searches.
                radioButton_All.Checked += RadioButton_All_Checked;
                radioButton_Empty.Checked += RadioButton_Empty_Checked;
                radioButton_Effective.Checked += RadioButton_Effective_Checked;
                radioButton_Pause.Checked += RadioButton_Pause_Checked;
                //菜单事件添加
                this.Button_Save.Click += Button_Save_Click;
                this.Button_Cancel.Click += Button_Cancel_Click;
                // The tree load is deferred to the Loaded handler instead of running during
                // construction.
                this.Loaded += AndroidAddWindow_Loaded;
                MyControl.InitControl(_CurrentKey, this);
                // This is assigned with = rather than +=, so it replaces any search handler
                // already set on the box.
                TextBox_Search.SearchEvent = TextBox_Search_SearchEvent;
            }
            catch(Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
            }
        }


        void TextBox_Search_SearchEvent(string obj)
        {
            TreeView_Filter();
        }
        /// <summary>
        /// TreeView查找
        /// </summary>
        void TreeView_Filter()
        {
            if (Apps.IsDesignMode) return;
            try
            {
                //构建查找对象
                var searchTask = new TreeViewSearchTask();
                searchTask.Key = _CurrentKey;
                //查找文本
                var searchText = TextBox_Search.GetSearchTextTrim();
                // The trimmed text is always added, even when it is empty, and it is combined with
                // at most one status condition chosen below.
                searchTask.Search[TreeViewSearchType.Text] = searchText;
                //构建Where谓词
                if (this.radioButton_All.IsChecked == true)
                {

                }
                else if (this.radioButton_Empty.IsChecked == true)//查找Emtpty
                {
                    // The branches are tested in order All, Empty, Effective, Pause, and only the
                    // first checked one applies. With All checked, or none of them, only the text
                    // condition is sent. For example, with Empty checked the task gets an Exist
                    // entry with ExistStatus 0 and type Android.
                    searchTask.Search[TreeViewSearchType.Exist] = new TreeViewSearchExist()
                    {
                        ExistStatus = 0,
                        Type = EDataType.Android,
                    };
                }
                else if (this.radioButton_Effective.IsChecked == true)//查找别激活
                {
                    searchTask.Search[TreeViewSearchType.Online] = EOnlineStatus.Effective;
                }
                else if (this.radioButton_Pause.IsChecked == true)//查找暂停
                {
                    searchTask.Search[TreeViewSearchType.Pause] = EPause.pause;
                }
                //加载
                _TreeHelper.ToSearch(searchTask);
            }
            catch(Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
            }
        }

        void RadioButton_All_Checked(object sender, RoutedEventArgs e)
        {
            TreeView_Filter();
        }
        void RadioButton_Effective_Checked(object sender, RoutedEventArgs e)
        {
            TreeView_Filter();
        }

        void RadioButton_Empty_Checked(object sender, RoutedEventArgs e)
        {
            TreeView_Filter();
        }
        void RadioButton_Pause_Checked(object sender, RoutedEventArgs e)
        {
            TreeView_Filter();
        }

        void MyControl_SuccessEvent(List<long> obj)
        {
            try
            {
                // Runs as the completion callback that Button_Save_Click hands to
                // Command.AddCommand.Add. The close goes through InvokeHelper.InvokeOnCheck at
                // Normal dispatcher priority.
                Editor.Domain.Common.InvokeHelper.InvokeOnCheck(this, () =>
                {
                    this.Close();
                }, 
                DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
            }
        }

        private void AndroidAddWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If this call throws synchronously, the exception is only logged, and the window
                // stays open with an unloaded tree.
                _TreeHelper.ToLoadAsyn(_CurrentKey,_Parents);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
            }
        }

        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
               LogHelper.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region 保存
        void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            if (Apps.IsDesignMode) return;
            try
            {
                // The tree selection replaces the constructor's parent ids. A null or empty
                // selection stops the save with a prompt to choose a directory node, before the
                // model is read.
                _Parents = _TreeHelper.GetSelectGroupIndex();
                if (_Parents == null || _Parents.Count == 0)
                {
                    MessageDialog.Show("请选择目录节点", "节点选择", MessageBoxButton.OK);
                    return;
                }
                var _CurrentModel = MyControl.GetDataModel();
                //数据验证
                var vr = AndroidValidate.Validate(_CurrentKey, _CurrentModel);
                // A null result counts as passing. On an error with an empty or null message, the
                // dialog still opens, showing empty text.
                if (vr != null && vr.IsError == true)
                {
                    string infolist = "";
                    if (!String.IsNullOrEmpty(vr.Message))
                    {
                        infolist = vr.Message;
                    }
                    MessageDialog.Show(infolist);
                    return;
                }

                // If _Save throws, the exception is logged there and logged again by the catch
                // below, and Command.AddCommand.Add is not reached. Otherwise the defaulted model
                // and the selected parents go to the add command, which later calls
                // MyControl_SuccessEvent.
                var savemod = _Save(_CurrentKey, _CurrentModel);
                /*文案添加*/
                Command.AddCommand.Add(_CurrentKey, _Parents, savemod, MyControl_SuccessEvent);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Runs defaults first, then the repeat and backup updates, which see the defaulted values.
        /// A failure is logged and thrown on, so the save stops and nothing is added.
        /// </summary>
        MAndroid _Save(DBKey aKey,MAndroid data)
        {
            try
            {
                BAndroid.SetAddDefault(aKey, data);
                BAndroid.UpdateRepeat(data);
                BAndroid.UpdateBak(data);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger().Print.Error(ex);
                throw;
            }
            return data;
        }
        #endregion
    }
}

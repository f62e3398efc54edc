/*
 * Pops up a window for adding one Ios item under Account, Plan or Unit nodes picked in a selection
 * tree. The constructor stores the key and the first parent ids, then Init wires the tree helper,
 * filters, buttons and edit control, and the tree is filled once the window has loaded. The search
 * box and the status radio buttons each rebuild a search task and rerun the tree search. Saving
 * reads the checked parents, validates the edited model, fills it through BIos and hands it to
 * AddCommand, whose callback closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editor.Domain.Common;
using DataDomain = Editor.Domain.EditorDB;
using DataBll = Editor.Bll;
using Pro.ExControls.Windows;
using Editor.Application.MainWindow;
using Editor.Domain.CommEnum;
using Editor.Application.Command;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    public partial class IosAddWindow : Pro.ExControls.Windows.PopupWindow
    {
        /// <summary>
        /// Passed unchanged to the tree load and search, the edit control, validation, default
        /// filling and the add command.
        /// </summary>
        private DBKey CurKey;//当前选择[计划/单元]的键值
        /// <summary>
        /// Holds the constructor's parent ids for the first tree load; each save attempt replaces
        /// it with the tree's current selection.
        /// </summary>
        private List<long> _parents;//复制的父
        private EditorSelectTreeHelper SelectHelper;//选择树

        public IosAddWindow(DBKey aKey, List<long> aParents)
        {
            InitializeComponent();

            CurKey = aKey;
            _parents = aParents;

            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // The tree offers only Account, Plan and Unit node types to choose from.
                this.SelectHelper = new EditorSelectTreeHelper(this.MySelectTree, new EDataType[] { EDataType.Account, EDataType.Plan, EDataType.Unit });
                // All is checked before any Checked handler is attached, so this first check does
                // not start a search.
                this.radioButton_All.IsChecked = true;
                this.radioButton_All.Checked += radioButton_Checked;
                this.radioButton_Empty.Checked += radioButton_Checked;
                this.radioButton_Effective.Checked += radioButton_Checked;
                this.radioButton_Pause.Checked += radioButton_Checked;
                this.Button_Save.Click += Button_Save_Click;
                this.Button_Cancel.Click += Button_Cancel_Click;
                this.Loaded += IosAddWindow_Loaded;
                // Any exception in these steps is caught below, which leaves every handler after
                // the failing line unattached.
                this.MyControl.InitControl(CurKey, this);
                this.TextBox_Search.SearchEvent += TextBox_Search_SearchEvent;
            }
            catch (Exception ex)
            {
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }

        #region 区域
        /// <summary>
        /// The text argument is ignored; Search reads the trimmed text from the box itself.
        /// </summary>
        void TextBox_Search_SearchEvent(string obj)
        {
            Search();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void Search()
        {
            try
            {
                //Search
                TreeViewSearchTask aSearchTask = new TreeViewSearchTask();
                // Each call builds a fresh task, so filters from an earlier search never carry
                // over.
                aSearchTask.Key = CurKey;

                //Search
                string txt = this.TextBox_Search.GetSearchTextTrim();
                // The text filter is always set, even to empty text; then the first checked radio
                // button adds at most one status filter: All adds none, Empty an Exist filter
                // typed to Ios, Effective an Online filter and Pause a Pause filter.
                aSearchTask.Search[TreeViewSearchType.Text] = txt;

                //Select
                if (radioButton_All.IsChecked == true)
                {
                }
                else if (radioButton_Empty.IsChecked == true)
                {
                    //空置
                    aSearchTask.Search[TreeViewSearchType.Exist] = new TreeViewSearchExist() { ExistStatus = (int)EExist.Empty, Type = EDataType.Ios };
                }
                else if (radioButton_Effective.IsChecked == true)
                {
                    //有效
                    aSearchTask.Search[TreeViewSearchType.Online] = EOnlineStatus.Effective;
                }
                else if (radioButton_Pause.IsChecked == true)
                {
                    //暂停
                    aSearchTask.Search[TreeViewSearchType.Pause] = EPause.PauseAll;
                }

                //Search
                this.SelectHelper.ToSearch(aSearchTask);
            }
            catch (Exception ex)
            {
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }

        /// <summary>
        /// All four radio buttons share this handler; WPF raises Checked only on the button
        /// becoming checked, so one search runs per change.
        /// </summary>
        void radioButton_Checked(object sender, RoutedEventArgs e)
        {
            Search();
        }
        #endregion
        #region 复制回调接口
        void IosAddWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // 传入界面对象信息
            try
            {
                // The first tree load waits for the Loaded event and uses the parent ids given to
                // the constructor.
                this.SelectHelper.ToLoadAsyn(this.CurKey, _parents);
            }
            catch (Exception ex)
            {
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }

        #endregion
        #region 事件处理
        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }

        /// <summary>
        /// Checks run in order and each failure returns before anything is added: first an empty
        /// selection, then a validation error.
        /// </summary>
        void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 2、键值不能为空
                this._parents = this.SelectHelper.GetSelectGroupIndex();
                // A null or empty selection shows a prompt and stops the save; _parents keeps this
                // selection either way.
                if (this._parents == null
                    || this._parents.Count == 0)
                {
                    Pro.ExControls.Windows.MessageDialog.Show("请选择计划/单元！", "提醒", MessageBoxButton.OK);
                    return;
                }

                // 3.1、检测数据是否合法
                //放置于用户控件
                DataDomain.MIos aData = MyControl.GetDataModel();
                var validResult = DataBll.Validate.Template.IosValidate.Validate(CurKey, aData);
                // A null result counts as valid; an error with no message still shows a dialog,
                // with empty text.
                if (validResult != null && validResult.IsError)
                {
                    string msg = "";
                    if (!string.IsNullOrEmpty(validResult.Message))
                    {
                        msg = validResult.Message;
                    }
                    Pro.ExControls.Windows.MessageDialog.Show(msg);
                    return;
                }

                // 4.1、组装数据
                DataDomain.MIos aModel = SetData(CurKey, aData);

                // The window stays open after this call and closes only when AddCommand invokes
                // AddCompleted.
                AddCommand.Add(CurKey, _parents, aModel, AddCompleted);
            }
            catch (Exception ex)
            {
                // Errors rethrown by SetData land here too, so they are logged twice and the
                // window stays open.
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置组装数据
        /// </summary>
        private DataDomain.MIos SetData(DBKey aKey, DataDomain.MIos aNewData)
        {
            try
            {
                // The three calls change aNewData in place and in this order: defaults, then the
                // repeated-name check, then the note hash; the same object is returned.
                Editor.BLL.EditorDB.BIos.SetAddDefault(aKey, aNewData);//属性赋值
                Editor.BLL.EditorDB.BIos.UpdateRepeat(aNewData);//检测重名
                Editor.BLL.EditorDB.BIos.UpdateBak(aNewData);//备注hash
            }
            catch (Exception ex)
            {
                // A failure in any step is logged and thrown on, so the save stops and the
                // partly prepared model is not added.
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
                throw;
            }
            return aNewData;
        }

        /// <summary>
        /// 保存数据成功后，关闭窗口回调
        /// </summary>
        private void AddCompleted(List<long> obj)
        {
            try
            {
                // The close goes through InvokeHelper at Normal dispatcher priority rather than
                // being called directly; the id list handed to the callback is not used.
                InvokeHelper.InvokeOnCheck(this, delegate
                {
                    this.Close();
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                Disk.Common.PubLogger.GetInstance().Print.Error(ex);
            }
        }
        #endregion
    }
}

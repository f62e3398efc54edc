/*
 * Drives a popup for adding one MSeniorIos record to groups the user picks in a selection tree,
 * with the record's fields edited in MyControl. Init wires the tree helper, the radio filters, the
 * buttons and the search box, and the Loaded event then fills the tree from the key and the parent
 * ids passed in. Each filter change or search rebuilds a TreeViewSearchTask and hands it to the
 * helper. Saving reads the tree selection, validates the record, applies defaults through ToSave,
 * and passes the result to AddCommand.AddSeniorIos with RefreshSelectIndex as the callback that
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Editor.Application.MainWindow;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.ExControls.Windows;
using Editor.Bll.Validate.Template;
using Editor.Application.Command;
using System.Windows.Threading;
using Editor.Application.CustomControls.JwSearchTextBox;
using System.Collections.Concurrent;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    public partial class SeniorIosAddWindow : PopupWindow
    {
        /// <summary>
        /// Key and parents are stored before Init runs, because Init hands key to
        /// MyControl.InitControl; parents is only read later, when the window loads.
        /// </summary>
        public SeniorIosAddWindow(DBKey aKey, List<long> aParents)
        {
            InitializeComponent();

            key = aKey;
            parents = aParents;

            Init();
        }

        private DBKey key;
        /// <summary>
        /// Holds the parent ids used to load the tree on Loaded; Button_Save_Click overwrites it
        /// with the ids selected in the tree.
        /// </summary>
        private List<long> parents;
        /// <summary>
        /// Built in Init over MySelectTree; each search, load and selection read in this window
        /// goes through it.
        /// </summary>
        private EditorSelectTreeHelper Helper;

        /// <summary>
        /// 数据初始化加载
        /// </summary>
        private void Init()
        {
            try
            {
                // The tree is built over the Account, Campaign and Adgroup data types.
                Helper = new EditorSelectTreeHelper(MySelectTree, new EDataType[] { EDataType.Account, EDataType.Campaign, EDataType.Adgroup });
                // All is checked before the Checked handlers are attached below, so this does not
                // start a search during Init.
                radioButton_All.IsChecked = true;

                #region 注册事件

                radioButton_All.Checked += RadioCheckedChanged;
                radioButton_Empty.Checked += RadioCheckedChanged;
                radioButton_Effective.Checked += RadioCheckedChanged;
                radioButton_Pause.Checked += RadioCheckedChanged;
                Button_Save.Click += Button_Save_Click;
                Button_Cancel.Click += Button_Cancel_Click;
                Loaded += PopupWindow_Loaded;

                #endregion

                this.MyControl.InitControl(key, this);

                // The search box runs the same rebuild as the radio buttons; the argument it
                // passes is not used.
                TextBox_Search.SearchEvent = send =>
                {
                    SearchChanged();
                };
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        private void SearchChanged()
        {
            TreeViewSearchTask task;

            try
            {
                // A new task is built on each call: the trimmed keyword is always set, plus at
                // most one condition from the checked radio button.
                task = new TreeViewSearchTask();

                task.Key = key;
                var keyword = TextBox_Search.GetSearchTextTrim();
                task.Search[TreeViewSearchType.TextFilter] = keyword;

                // All adds no condition beyond the keyword.
                if (radioButton_All.IsChecked == true)
                {

                }
                else if (radioButton_Empty.IsChecked == true)
                {
                    // Empty asks for groups where a SeniorIos record does not exist, using an
                    // Exist condition with status Not.
                    var exist = new TreeViewSearchExist();
                    exist.ExistStatus = TreeExistStatus.Not;
                    exist.Type = EDataType.SeniorIos;

                    task.Search[TreeViewSearchType.Exist] = exist;
                }
                else if (radioButton_Effective.IsChecked == true)
                {
                    task.Search[TreeViewSearchType.OnlineStatus] = EOnlineStatus.Start;
                }
                else if (radioButton_Pause.IsChecked == true)
                {
                    task.Search[TreeViewSearchType.Pause] = EPause.pause;
                }

                Helper.ToSearch(task);
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        /// <summary>
        /// Checked is raised only on the button that becomes checked, so each switch between
        /// filters runs one search.
        /// </summary>
        private void RadioCheckedChanged(object sender, RoutedEventArgs e)
        {
            SearchChanged();
        }

        /// <summary>
        /// 参数选中UI刷新
        /// </summary>
        /// <param name="obj"></param>
        private void RefreshSelectIndex(List<long> obj)
        {
            try
            {
                // The id list passed in is not used; the window is closed through
                // InvokeHelper.InvokeOnCheck with this window.
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    Close();
                });
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Fills the tree asynchronously once the window has loaded, using the parent ids
                // given to the constructor.
                Helper.ToLoadAsyn(key, parents);
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        /// <summary>
        /// 控制取消关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tree selection replaces the constructor's parents; if nothing is selected
                // the user is told and nothing is saved.
                parents = Helper.GetSelectGroupIndex();
                if (parents == null || parents.Count == 0)
                {
                    MessageDialog.Show("请选择添加投放的投放组！", "提示", MessageBoxButton.OK);
                    return;
                }

                MSeniorIos _data = this.MyControl.GetDataModel();

                // A null result counts as valid; an error with no message still shows a dialog,
                // with empty text.
                ValidResult result = SeniorIosValidate.Validate(key, _data);

                if ((result != null) && (result.IsError))
                {
                    string err = "";
                    if (!string.IsNullOrEmpty(result.Message))
                    {
                        err = result.Message;
                    }

                    MessageDialog.Show(err);
                    return;
                }


                // ToSave rethrows on failure, which lands in the catch below, so AddSeniorIos is
                // not called.
                MSeniorIos _updata = ToSave(key, _data);

                // RefreshSelectIndex is passed as the completion callback that closes this window.
                AddCommand.AddSeniorIos(key, parents, _updata, RefreshSelectIndex);
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存核心
        /// </summary>
        /// <param name="aData"></param>
        private MSeniorIos ToSave(DBKey key, MSeniorIos aData)
        {
            try
            {
                // The steps run in this order: defaults first, then the duplicate update, then the
                // backup copy. If any step throws, the error is logged and thrown on, so the add
                // does not go ahead.
                BSeniorIos.SetAddDefault(key, aData);
                BSeniorIos.UpdateRepeat(aData);
                BSeniorIos.UpdateBak(aData);
            }
            catch (Exception ex)
            {
                LogHelper.Print.Error(ex);
                throw;
            }

            // The same object that came in is returned after being changed in place, so _data and
            // _updata in Button_Save_Click are one record.
            return aData;
        }

    }
}

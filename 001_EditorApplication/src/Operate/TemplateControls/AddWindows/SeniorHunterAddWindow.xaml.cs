/*
 * Pops up a window for adding a senior hunter record under groups, plans or units picked in a
 * tree. Construction saves the owner key and starting parent ids, then Init sets up the tree
 * helper, the four radio filters, the buttons and the search box; the tree itself is loaded from
 * the Loaded event. Each filter change or search builds a new tree search task. Saving reads the
 * tree selection, validates the form model with SeniorHunterValidate, fills defaults and sends it
 * to AddCommand, which closes the window through its callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Editor.Bll.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Application.MainWindow;
using Editor.Domain.CommEnum;
using Editor.Runtime.Common;
using System.Windows.Threading;
namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    /// <summary>
    /// SeniorHunterAddWindow
    /// </summary>
    public partial class SeniorHunterAddWindow : Pro.ExControls.Windows.PopupWindow
    {
        #region Values

        /// <summary>
        /// Owner key shared by the tree load, search, edit control, validation, defaults and the
        /// add command.
        /// </summary>
        private DBKey m_owner;//所有者
        /// <summary>
        /// Starts as the ids used to preselect the tree; PopupSave replaces it with the tree's
        /// selection.
        /// </summary>
        private List<long> m_parents;
        /// <summary>
        /// Built in Init and used by Search, PopupLoad and PopupSave.
        /// </summary>
        private EditorSelectTreeHelper Helper;
        #endregion

        #region Constructors

        public SeniorHunterAddWindow(DBKey aKey, List<long> aParents)
        {
            this.InitializeComponent();

            // Assigned before Init, which hands m_owner to the edit control.
            this.m_owner = aKey;
            this.m_parents = aParents;
            this.Init();
        }
        #endregion

        #region Events

        private void Init()
        {
            try
            {
                Helper = new EditorSelectTreeHelper(MySelectTree, new EDataType[] { EDataType.Group, EDataType.Plan, EDataType.Unit });

                // Set before the Checked handlers exist, so no search runs here; the tree is first
                // filled on Loaded.
                radioButton_All.IsChecked = true;
                #region events

                // A radio button reruns Search only when it becomes checked; unchecking has no
                // handler.
                this.radioButton_All.Checked += (s, arg) => { this.Search(); };
                this.radioButton_Empty.Checked += (s, arg) => { this.Search(); };
                this.radioButton_Effective.Checked += (s, arg) => { this.Search(); };
                this.radioButton_Pause.Checked += (s, arg) => { this.Search(); };
                this.Button_Save.Click += (s, arg) => { this.PopupSave(); };
                this.Button_Cancel.Click += (s, arg) => { this.PopupCancel(); };
                this.Loaded += (s, arg) => { this.PopupLoad(); };

                #endregion

                // Gives the edit control the owner key and this window; its GetDataModel supplies
                // the model on save.
                this.MyControl.InitControl(this.m_owner, this);
                this.TextBox_Search.SearchEvent = this.OnSearchEvent;
            }
            catch (Exception ex)
            {
                // Errors are logged only, and the window stays open with whatever setup completed.
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }

        }

        #region 查询

        /// <summary>
        /// Ignores its argument and lets Search read the trimmed box text, matching the
        /// radio-button path.
        /// </summary>
        private void OnSearchEvent(string search)
        {
            this.Search();
        }
        private void Search()
        {
            try
            {
                TreeViewSearchTask task = new TreeViewSearchTask();
                task.Key = this.m_owner;

                string text = this.TextBox_Search.GetSearchTextTrim();
                // The name filter is set on every search, empty text included, alongside at most
                // one status filter.
                task.Search[TreeViewSearchType.Name] = text;

                // Only the first checked button adds a filter, and All adds none; with Effective
                // checked and the text xy, the task holds name xy plus EOnlineStatus.OnLine.
                if (this.radioButton_All.IsChecked == true)
                {
                }
                else if (this.radioButton_Empty.IsChecked == true)
                {
                    // Empty keeps nodes whose ExistStatus is 0 for the senior hunter type.
                    task.Search[TreeViewSearchType.Exist] = new TreeViewSearchExist() { ExistStatus = 0, Type = EDataType.SeniorHunter };
                }
                else if (this.radioButton_Effective.IsChecked == true)
                {
                    task.Search[TreeViewSearchType.Online] = EOnlineStatus.OnLine;
                }
                else if (this.radioButton_Pause.IsChecked == true)
                {
                    task.Search[TreeViewSearchType.Pause] = EPause.pause;
                }

                this.Helper.ToSearch(task);
            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }
        }
        #endregion



        /// <summary>
        /// Completion callback for AddCommand.Add; the id list goes unused and the window is closed
        /// via InvokeHelper at normal priority.
        /// </summary>
        private void OnRefreshSearch(List<long> obj)
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, () => { this.Close(); }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }
        }


        #region PopupWindow

        private void PopupLoad()
        {
            try
            {
                // Fills the tree for the owner using the starting parent ids.
                this.Helper.ToLoadAsyn(this.m_owner, this.m_parents);
            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }
        }

        private void PopupCancel()
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }
        }

        private void PopupSave()
        {
            try
            {
                // Overwrites the starting ids with the current tree selection, which becomes the
                // add target.
                this.m_parents = this.Helper.GetSelectGroupIndex();
                // No selection means a prompt and an early return, before the form is read.
                if (this.m_parents == null || this.m_parents.Count == 0)
                {
                    Pro.ExControls.Windows.MessageDialog.Show("请选择投放地域,计划或单元", "",System.Windows.MessageBoxButton.OK);
                    return;
                }

                MSeniorHunter model = this.MyControl.GetDataModel();

                var valid = SeniorHunterValidate.Validate(this.m_owner, model);
                // A null result is treated as passing; on error the message, or an empty string if
                // missing, is shown and the save stops.
                if (valid != null && valid.IsError)
                {
                    string title = "";
                    if (!string.IsNullOrEmpty(valid.Message))
                    {
                        title = valid.Message;
                    }

                    Pro.ExControls.Windows.MessageDialog.Show(title);
                    return;
                }

                // A throw from ToSave is logged there and rethrown, logged again below, and Add is
                // skipped.
                model = SeniorHunterAddWindow.ToSave(this.m_owner, model);
                Editor.Application.Command.AddCommand.Add(this.m_owner, this.m_parents, model, this.OnRefreshSearch);

            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
            }
        }

        /// <summary>
        /// Applies the three BSeniorHunter steps in order to the same model instance and returns
        /// it; failures are logged and rethrown.
        /// </summary>
        private static MSeniorHunter ToSave(DBKey aKey, MSeniorHunter model)
        {
            try
            {
                Editor.BLL.EditorDB.BSeniorHunter.SetAddDefault(aKey, model);
                Editor.BLL.EditorDB.BSeniorHunter.UpdateRepeat(model);
                Editor.BLL.EditorDB.BSeniorHunter.UpdateBak(model);
                
            }
            catch (Exception ex)
            {
                LogPrintCacheUtms.GetPrint().Print.Error(ex);
                throw;
            }
            return model;
        }
        #endregion
        #endregion
    }
}

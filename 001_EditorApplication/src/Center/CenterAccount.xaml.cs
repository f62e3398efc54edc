/*
 * Drives the account view's edit and report panels from a key handed in by callers. Show and clear
 * requests are not run directly: ToDisplayCenter and ToClearDisplayCenter wrap the key, or
 * nothing, in a LIFOTaskState and queue it on a LIFOTaskTimer, which hands it back to
 * callback_Task. That callback records the key in _currentKey under a lock and reloads both
 * panels, or clears them when the state carries no parameter. ToClearCenter clears at once without
 * the queue, and the other public methods pass straight through to one panel helper.
 */
using Editor.BLL.SoloAssistantBLL;
using Editor.Domain.Common;
using Editor.Domain.Common.TaskQueue;
using Editor.Domain.CommEnum;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Editor.Application.Center
{
    /// <summary>
    /// CenterAccount.xaml 的交互逻辑
    /// </summary>
    public partial class CenterAccount
    {
        public CenterAccount()
        {
            InitializeComponent();
        }

    }

    public class CenterAccountHelper
    {
        //操作面板       
        Operate.ActionPanel.AccountActionHelper _actionPanelHelper;
        //编辑面板       
        Operate.EditPanel.AccountEditHelper _editPanelHelper;
        //数据面板       
        Operate.Report.AccountReportHelper _reportPanelHelper;

        CenterAccount _ccc;
        /// <summary>
        /// Key currently shown, null after a clear; once created it is reused, with its fields
        /// overwritten for each new key, and it is set and cleared under lock(this).
        /// </summary>
        DBKey _currentKey;
        /// <summary>
        /// Built with callback_Task as its handler, so every state queued here ends up in
        /// callback_Task.
        /// </summary>
        LIFOTaskTimer _taskTimer;
        /// <summary>
        /// Needs a CenterAccount whose InitializeComponent has run, because the constructor reads
        /// its named panels ActionPanel_Account, Edit_Account and Report_Account.
        /// </summary>
        public CenterAccountHelper(CenterAccount aControl)
        {
            _ccc = aControl;
            Constructor();
        }

        void Constructor()
        {
            try
            {
                //已经呈现的，都排到前面
                _taskTimer = new LIFOTaskTimer(callback_Task);
                _actionPanelHelper = new Operate.ActionPanel.AccountActionHelper(_ccc.ActionPanel_Account);
                _editPanelHelper = new Operate.EditPanel.AccountEditHelper(_ccc.Edit_Account);
                _reportPanelHelper = new Operate.Report.AccountReportHelper(_ccc.Report_Account);

            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        /// <summary>
        /// 如果不再，则清除显示，
        /// 如果在，则加载相关的各方面的数据内容
        /// </summary>
        public void ToClearDisplayCenter()
        {
            try
            {
                if (this._ccc != null)
                {
                    // A state with no parameter is what callback_Task treats as a clear request,
                    // so this queues a clear instead of clearing now.
                    LIFOTaskState state = new LIFOTaskState(null);
                    this._taskTimer.AddTask(state);
                }
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }

        }
        public void ToDisplayCenter(DBKey akey)
        {
            try
            {
                if (this._ccc != null)
                {
                    if (akey == null)
                    {
                        // A null key takes the same path as ToClearDisplayCenter and queues a
                        // clear.
                        LIFOTaskState state = new LIFOTaskState(null);
                        this._taskTimer.AddTask(state);
                    }
                    else
                    {
                        // The key goes into a one-element array; callback_Task reads it back from
                        // index 0.
                        LIFOTaskState state = new LIFOTaskState(new object[] { akey });
                        this._taskTimer.AddTask(state);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }

        /// <summary>
        /// 清理视图内容
        /// </summary>
        public void ToClearCenter()
        {
            try
            {
                // Unlike ToClearDisplayCenter, this clears immediately and bypasses the task
                // queue.
                ToClearCenterActual();
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }
        }
        void ToClearCenterActual()
        {
            try
            {
                // Only the key reset is locked, matching the lock in callback_Task; the panel
                // clears run outside it.
                lock (this)
                {
                    this._currentKey = null;
                }
                this._editPanelHelper.ToClear();
                this._reportPanelHelper.ToClear();
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error(ex);
            }

        }

        //数据加载
        public void ToLoadReportData(bool aReload = false)
        {
            this._reportPanelHelper.LoadReportData(aReload);
        }
        public void ToLoadEditData(DBKey aKey)
        {
            this._editPanelHelper.ToLoadData(aKey);
        }
        public void ToSetStatus(DBKey aKey, EOnlineStatus aStatus)
        {
            this._editPanelHelper.ToSetStatus(aKey, aStatus);
        }

        void callback_Task(LIFOTaskState aState)
        {
            // Unless ConstHelper.GetDebug(100674) returns true, every queued state is dropped here
            // without effect.
            if (ConstHelper.GetDebug(100674))
            {
                try
                {
                    if (aState != null && aState.TaskParam != null)
                    {
                        // A state cancelled before it runs is skipped without loading.
                        if (aState.TaskCancel)
                        {
                            return;
                        }
                        // If the first element is not a DBKey, tmpKey1 is null: the current key
                        // stays as it was (or a new empty DBKey) and the panels are still reloaded
                        // with it.
                        DBKey tmpKey1 = (aState.TaskParam as object[])[0] as DBKey;
                        lock (this)
                        {
                            if (this._currentKey == null)
                            {
                                this._currentKey = new DBKey();
                            }
                            if (tmpKey1 != null)
                            {
                                // The type comes from GetDBType() rather than the DBType property,
                                // and both values are copied into the shared _currentKey instead
                                // of keeping tmpKey1 itself.
                                this._currentKey.DBType = tmpKey1.GetDBType();
                                this._currentKey.Key = tmpKey1.Key;
                            }
                        }
                        // Edit data loads before report data, and the report loads with aReload
                        // false; _currentKey is read here outside the lock.
                        this.ToLoadEditData(this._currentKey);
                        this.ToLoadReportData();
                    }
                    else
                    {
                        if (aState == null || aState.TaskCancel)
                        {
                            return;
                        }
                        // A null state reaches this branch and does nothing; a null parameter clears
                        // the view.
                        this.ToClearCenterActual();
                    }
                }
                catch (Exception ex)
                {
                    GlobalVar.Print.Error(ex);
                }
            }
        }

        //附属对象处理
        public void ToBindingDataAddDelete(DBKey aKey, List<long> aAddDatas, List<long> aDeleteUuids)
        {
        }
    }
}

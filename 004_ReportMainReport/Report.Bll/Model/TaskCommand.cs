// A unit of work of the report program: runs a delegate with its arguments, reports progress, completes once.
using System;
using System.Threading.Tasks;
using Report.Model.CommEnum;

namespace Report.Model.Common
{
    /// <summary>
    /// Wraps a work delegate with progress and completion events. The work can be run on the
    /// caller's thread or on a background thread.
    /// </summary>
    public class TaskCommand
    {
        public delegate void TaskExcuteHandler(TaskCommand task, params object[] param);

        public delegate void CompleteEventHandler(TaskCommand task, bool? result, string message, object data);

        /// <summary>
        /// Raised by Complate with the result, message and data.
        /// </summary>
        public event CompleteEventHandler CompleteEvent;

        /// <summary>Raised by ReportValue with (task, current, total).</summary>
        public event Action<TaskCommand, int, int> ProgressEvent;

        public DBKey DBKey;
        public string Name;
        public ETaskType TaskType;
        /// <summary>
        /// Cancel takes effect only when this is true.
        /// </summary>
        public bool CanCancel;
        public object Data;
        public object[] Params;
        /// <summary>
        /// Only set by Cancel. The work has to check it itself, since nothing here stops a running
        /// delegate.
        /// </summary>
        public bool IsCancel;
        public bool IsComplate;
        /// <summary>
        /// Null when the two-argument constructor is used, in which case Excute only records its
        /// arguments.
        /// </summary>
        private readonly TaskExcuteHandler work;

        public TaskCommand(DBKey key, string name, TaskExcuteHandler work, ETaskType taskType, bool canCancel)
        {
            DBKey = key;
            Name = name;
            this.work = work;
            TaskType = taskType;
            CanCancel = canCancel;
        }

        public TaskCommand(DBKey key, string name) : this(key, name, null, ETaskType.Other, false)
        {
        }

        /// <summary>Runs the work on the calling thread.</summary>
        public void Excute(params object[] args)
        {
            // The arguments are stored before the work runs, so the work can also read them from
            // Params.
            Params = args;
            work?.Invoke(this, args);
        }

        /// <summary>Runs the work on a background thread.</summary>
        public Task AsynExcute(params object[] args)
        {
            // Runs Excute through Task.Run. Exceptions from the work surface in the returned Task
            // rather than in the caller.
            return Task.Run(() => Excute(args));
        }

        public void Cancel()
        {
            // Ignored for tasks created with canCancel false.
            if (CanCancel) IsCancel = true;
        }

        public void ReportValue(int current, int total)
        {
            ProgressEvent?.Invoke(this, current, total);
        }

        public void Complate(bool? result, object data)
        {
            Complate(result, data, null);
        }

        public void Complate(bool? result, object data, string message)
        {
            // Data and IsComplate are set before the handlers run, so the handlers already see the
            // finished state.
            Data = data;
            IsComplate = true;
            CompleteEvent?.Invoke(this, result, message, data);
        }
    }
}

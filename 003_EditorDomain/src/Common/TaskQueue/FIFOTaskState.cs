
namespace Editor.Domain.Common.TaskQueue
{
    /// <summary>
    /// 任务参数（先进先出执行）
    /// </summary>
    public class FIFOTaskState
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aTaskParam"></param>
        public FIFOTaskState(object[] aTaskParam)
        {
            // A new task always starts not cancelled. Setting TaskCancel later marks it cancelled;
            // the field comment ties this to ending the queue.
            TaskCancel = false;
            // The parameter array is stored as given, with no copy or null check, so TaskParam may
            // be null or may share the caller's array.
            TaskParam = aTaskParam;
        }

        /// <summary>
        /// 是否任务取消，detail:结束队列
        /// </summary>
        public bool TaskCancel;

        /// <summary>
        /// 任务参数
        /// </summary>
        public object[] TaskParam;
    }
}

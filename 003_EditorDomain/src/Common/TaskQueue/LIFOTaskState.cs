
namespace Editor.Domain.Common.TaskQueue
{
    /// <summary>
    /// 任务参数（后进先出执行）
    /// </summary>
    public class LIFOTaskState
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aTaskParam"></param>
        public LIFOTaskState(object[] aTaskParam)
        {
            // A new task always starts not cancelled. Only code that sets TaskCancel later can
            // mark it cancelled.
            TaskCancel = false;
            // The parameter array is stored as given, with no copy or null check, so TaskParam may
            // be null or may share the caller's array.
            TaskParam = aTaskParam;
        }

        /// <summary>
        /// 是否任务取消
        /// </summary>
        public bool TaskCancel;

        /// <summary>
        /// 任务参数
        /// </summary>
        public object[] TaskParam;
    }
}

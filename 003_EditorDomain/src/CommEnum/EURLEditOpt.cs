namespace Editor.Domain.CommEnum
{
    using Pro.Common;

    /// <summary>
    /// url批量操作枚举
    /// </summary>
    public enum EURLEditOpt
        {
        /// <summary>
        /// URL地址
        /// </summary>
        URL,
        /// <summary>
        /// 添加参数
        /// </summary>
        Append,
        /// <summary>
        /// 添加参数
        /// </summary>
        Parameter,
        /// <summary>
        /// 删除参数
        /// </summary>
        Delete,
        }
}

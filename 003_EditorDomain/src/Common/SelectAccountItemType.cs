namespace Editor.Domain.Common
{
    /// <summary>
    /// 全选操作类型
    /// </summary>
    public enum SelectAccountItemType
        {
        /// <summary>
        /// 所有
        /// </summary>
        All,
        /// <summary>
        /// 用户
        /// </summary>
        Custom,
        /// <summary>
        /// 代理商
        /// </summary>
        Agent,
        
        }
}

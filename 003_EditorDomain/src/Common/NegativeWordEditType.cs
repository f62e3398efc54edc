namespace Editor.Domain.Common
{
    /// <summary>
    /// 否定词编辑
    /// </summary>
    public enum NegativeWordEditType
        {
        /// <summary>
        /// 统一设置
        /// </summary>
        Common = 0,
        /// <summary>
        /// 替换设置
        /// </summary>
        Replace = 1,
        }
}

namespace Editor.Domain.Common
{
    /// <summary>
    /// 推广计划编辑类型
    /// </summary>
    public enum PlanEditType
        {
        /// <summary>
        /// 统一设置
        /// </summary>
        Common=0,
        /// <summary>
        /// 替换设置
        /// </summary>
        Replace=1,
        }

}

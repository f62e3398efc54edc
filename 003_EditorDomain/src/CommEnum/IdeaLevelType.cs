namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 创意类型-白名单
    /// </summary>
    public enum IdeaLevelType
        {
        /// <summary>
        /// 普通
        /// </summary>
        ExpandIdea,
        /// <summary>
        /// 高级
        /// </summary>
        SeniorIdea,
        }

}

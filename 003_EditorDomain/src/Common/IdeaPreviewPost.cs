namespace Editor.Domain.Common
{
    /// <summary>
    /// 创意预览位置
    /// </summary>
    public enum IdeaPreviewPost
        {
        /// <summary>
        /// 左边第一位置
        /// </summary>
        Left,
        /// <summary>
        /// 左边带双链位置
        /// </summary>
        LeftLink,
        /// <summary>
        /// 右边位置
        /// </summary>
        Right
        }

}

namespace Editor.Domain.Common
{
    /// <summary>
    /// 子链预览位置
    /// </summary>
    public enum SublinkPreviewPost
        {
        /// <summary>
        /// 推广链接
        /// </summary>
        Extension,
        /// <summary>
        /// PC链接
        /// </summary>
        ExtensionLink,
        /// <summary>
        /// 移动链接
        /// </summary>
        MobileExtension,
        }

}

namespace Editor.Domain.Common
{
    /// <summary>
    /// 复粘方式
    /// </summary>
    public enum CopyCutPasteType
        {
        /// <summary>
        /// 啥也不是
        /// </summary>
        None,
        /// <summary>
        /// 复制
        /// </summary>
        Copy,
        /// <summary>
        /// 剪切
        /// </summary>
        Cut
        }

}

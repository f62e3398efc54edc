namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 导入步骤
    /// </summary>
    public enum EUploadStep
        {
        /// <summary>
        /// 选择文件
        /// </summary>
        Select,
        /// <summary>
        /// 检查数据
        /// </summary>
        Check,
        /// <summary>
        /// 上传数据
        /// </summary>
        Upload,
        }
}

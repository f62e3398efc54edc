namespace Editor.Domain.Common.Download
{
    /// <summary>
    /// 下载的报告类型
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// 核心数据
        /// </summary>
        Data,
        /// <summary>
        /// 细分数据
        /// </summary>
        Quality
    }

}

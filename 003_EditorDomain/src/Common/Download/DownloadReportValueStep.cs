namespace Editor.Domain.Common.Download
{
    using Pro.Common;

    /// <summary>
    /// 下载报告节点
    /// </summary>
    public enum DownloadReportValueStep
    {
        /// <summary>
        /// 获取数据
        /// </summary>
        [AttachBinderData("发送请求")]
        SendReques = 0,
        /// <summary>
        /// 创建任务
        /// </summary>
        [AttachBinderData("生成任务")]
        CreateTask,
        /// <summary>
        /// 创建数据
        /// </summary>
        [AttachBinderData("生成数据")]
        CreateData,
        /// <summary>
        /// 下载报表
        /// </summary>
        [AttachBinderData("下载文件")]
        DownloadFile,
        /// <summary>
        /// 保存数据
        /// </summary>
        [AttachBinderData("保存数据")]
        SaveData,
        /// <summary>
        /// 下载完成
        /// </summary>
        [AttachBinderData("下载完成")]
        Complate,
    }

}

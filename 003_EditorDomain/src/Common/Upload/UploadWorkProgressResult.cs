using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上载作业进度结果类
    /// </summary>
    public class UploadWorkProgressResult
    {
        /// <summary>
        /// 上载数据类型
        /// </summary>
        public EUploadDataType DataType;

        /// <summary>
        /// 上载总数
        /// </summary>
        public int TotalCount;

        /// <summary>
        /// 上载成功的数量
        /// </summary>
        public int SuccessCount;

        /// <summary>
        /// 上载失败数量
        /// </summary>
        public int FailCount;

        /// <summary>
        /// 上载忽略数量
        /// </summary>
        public int IgnoreCount;

        /// <summary>
        /// 上载失败的错误列表
        /// </summary>
        public List<UploadWorkErrorItem> Errors;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadWorkProgressResult()
        {
            // Errors starts as an empty list rather than null, so callers can add failures or read
            // Count without a null check. An upload with no failures keeps this list empty, with
            // Count of zero.
            Errors = new List<UploadWorkErrorItem>();
        }
    }
}

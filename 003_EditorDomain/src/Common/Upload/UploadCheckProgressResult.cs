using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 返回检查结果
    /// </summary>
    public class UploadCheckProgressResult
    {
	    /// <summary>
	    /// 类型
	    /// </summary>
		public EUploadDataType DataType;
        /// <summary>
        /// 上传成功数量
        /// </summary>
        public int SuccessCount = 0;
        /// <summary>
        /// 上传失败数量
        /// </summary>
        public int FailCount = 0;
        /// <summary>
        /// 上传忽略数量
        /// </summary>
        public int IgnoreCount = 0;

        /// <summary>
        /// 错误
        /// </summary>
        public List<UploadCheckErrorItem> Errors = new List<UploadCheckErrorItem>();
    }
}

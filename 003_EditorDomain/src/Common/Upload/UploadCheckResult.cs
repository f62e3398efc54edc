using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传检查结果
    /// </summary>
    public class UploadCheckResult
    {
        /// <summary>
        /// 分析结果 
        /// </summary>
        public ConcurrentDictionary<EUploadDataType, 
            ConcurrentDictionary<ETagType, 
            List<UploadCheckItem>>> Result = new ConcurrentDictionary<EUploadDataType, 
            ConcurrentDictionary<ETagType, System.Collections.Generic.List<UploadCheckItem>>>();
    }
}

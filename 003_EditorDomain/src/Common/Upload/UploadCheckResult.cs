using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Configs;
using Editor.Domain.ConfigType;
using Editor.Domain.Configs.Json.Maps;
using Editor.Domain.File;
using Editor.Domain.Info;
using Editor.Domain.info;
using Editor.Domain.Tool;
using Editor.Domain.Tool.MemoryManager;
using Editor.Domain.Util;
using Privonex.MainSDK.tools;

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

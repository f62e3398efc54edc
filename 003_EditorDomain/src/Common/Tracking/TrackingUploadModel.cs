namespace Editor.Domain.Common.Tracking
{
    /// <summary>
    /// 跟踪数据集上载数据模型
    /// </summary>
    public class TrackingUploadModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TrackingUploadModel()
        {
            DT = "";
        }

        /// <summary>
        /// 客户端日期时间
        /// </summary>
        public string DT;

        /// <summary>
        /// 总数
        /// </summary>
        public int T;

        /// <summary>
        /// 成功数
        /// </summary>
        public int S;

        /// <summary>
        /// 失败数
        /// </summary>
        public int F;

        /// <summary>
        /// 忽略数
        /// </summary>
        public int I;
    }
}

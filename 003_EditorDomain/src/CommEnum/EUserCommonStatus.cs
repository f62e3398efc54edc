namespace Editor.Domain.CommEnum
{
    using Pro.Common;

    /// <summary>
    /// 账户常用标记
    /// </summary>
    public enum EUserCommonStatus
        {
        /// <summary>
        /// 默认
        /// </summary>
        [AttachBinderData("默认")]
        Default = 0,
        /// <summary>
        /// 常用
        /// </summary>
        [AttachBinderData("常用")]
        Common = 1,
        }
}

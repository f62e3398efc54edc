namespace Editor.Domain.CommEnum
{
    using Pro.Common;
    using System.ComponentModel;

    /// <summary>
    /// 追踪链接拼音枚举
    /// </summary>
    public enum ETrackSpellType
        {
        /// <summary>
        /// 全拼
        /// </summary>
        [AttachBinderData("全拼")]
        AllSpell,
        /// <summary>
        /// 首拼
        /// </summary>
        [AttachBinderData("首拼")]
        FirstSpell,
        /// <summary>
        /// 不拼
        /// </summary>
        [AttachBinderData("不拼")]
        NoSpell,
        /// <summary>
        /// 自定义
        /// </summary>
        [AttachBinderData("自定义")]
        Custom,
        /// <summary>
        /// 无
        /// </summary>
        [AttachBinderData("无")]
        NONE,
        /// <summary>
        /// 系统参数值 例如 keywordid
        /// </summary>
        [AttachBinderData("系统参数")]
        System,
        }

}

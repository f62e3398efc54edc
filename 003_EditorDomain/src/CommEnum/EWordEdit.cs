namespace Editor.Domain.CommEnum
{
    using Pro.Common;

    /// <summary>
    /// 创意批量编辑类型
    /// </summary>
    public enum EWordEditType
        {
        /// <summary>
        /// 插入
        /// </summary>
        [AttachBinderData("插入")]
        Insert = 0,
        /// <summary>
        /// 替换
        /// </summary>
        [AttachBinderData("替换")]
        Replace = 1,
        /// <summary>
        /// 统一设置
        /// </summary>
        [AttachBinderData("统一设置")]
        Common = 2,
        /// <summary>
        /// 删除
        /// </summary>
        [AttachBinderData("删除")]
        Delete = 3,
        }

    /// <summary>
    /// 替换可见选项
    /// </summary>
    public enum EWordReplaceOpt
        {
        /// <summary>
        /// 区分大小写
        /// </summary>
        Case,
        /// <summary>
        /// 整词匹配
        /// </summary>
        MatchWord,
        /// <summary>
        /// 两项都有
        /// </summary>
        Both,
        /// <summary>
        /// 两项都没有
        /// </summary>
        None,
        }

    /// <summary>
    /// 插入位置类型
    /// </summary>
    public enum EWordInsertPost
        {
        /// <summary>
        /// 头部
        /// </summary>
        Start,
        /// <summary>
        /// 尾部
        /// </summary>
        End,
        /// <summary>
        /// 头部和尾部
        /// </summary>
        Both,
        }

}

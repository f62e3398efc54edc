namespace Editor.Domain.Common
{
    using Pro.Common;
    using System.ComponentModel;

    /// <summary>
    /// 价格调整方向
    /// </summary>
    public enum PriceStepDirection
        {
        /// <summary>
        /// 表示没有方向
        /// </summary>
        None,
        /// <summary>
        /// 上调
        /// </summary>
        [AttachBinderData("上调")]
        Up,
        /// <summary>
        /// 下调
        /// </summary>
        [AttachBinderData("下调")]
        Down,
        }

}

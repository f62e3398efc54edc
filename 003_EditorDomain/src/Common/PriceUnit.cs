namespace Editor.Domain.Common
{
    /// <summary>
    /// 价格单位
    /// </summary>
    public enum PriceUnit
        {
        /// <summary>
        /// 没有单位
        /// </summary>
        None,
        /// <summary>
        /// 百分比
        /// </summary>
        Percent,
        /// <summary>
        /// RMB
        /// </summary>
        Yuan,
        }

}

namespace Editor.Domain.CommEnum
{
    using Pro.Common;
    using System.ComponentModel;
    using System.Windows.Markup;

    ///<summary>
    /// 选择状态枚举
    ///</summary>
    public enum EUserSelectStatus
        {
        ///<summary>
        /// 未选中
        ///</summary>
        [AttachBinderData("未选择")]
        Not = 0,
        ///<summary>
        /// 已选中
        ///</summary>
        [AttachBinderData("选择")]
        Select = 1,
        }
}

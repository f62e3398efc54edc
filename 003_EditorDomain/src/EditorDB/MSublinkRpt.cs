using Editor.Domain.EditorDB.TableColumn;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 子计划报告数据 经营汇总 日
    /// </summary>
    public class MSublinkRpt : JW_SublinkRpt
    {
        /// <summary>
        /// Adds nothing to JW_SublinkRpt, so all data comes from the base constructor.
        /// </summary>
        public MSublinkRpt() : base() { }
    }
}

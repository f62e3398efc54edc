
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Declares nothing itself; all state and behavior are inherited from JW_LogRpt.
    /// </summary>
    public class MLogRpt : JW_LogRpt
    {
    }
}

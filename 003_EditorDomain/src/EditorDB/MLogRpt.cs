using System.Data.SqlClient;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Declares nothing itself; all state and behavior are inherited from Editor.Model.JW_LogRpt.
    /// </summary>
    public class MLogRpt : Editor.Model.JW_LogRpt
    {
    }
}

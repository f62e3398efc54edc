using System.Data.SqlClient;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Adds no members, so every field and behavior comes from Editor.Model.JW_KeywordRpt.
    /// </summary>
    public class MKeywordRpt : Editor.Model.JW_KeywordRpt
    {
    }
}

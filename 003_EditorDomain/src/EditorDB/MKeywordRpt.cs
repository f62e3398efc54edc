
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Adds no members, so every field and behavior comes from JW_KeywordRpt.
    /// </summary>
    public class MKeywordRpt : JW_KeywordRpt
    {
    }
}

using System.Data.SqlClient;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Empty subclass; any change to Editor.Model.JW_NegativeWord changes this type directly.
    /// </summary>
    public class MNegativeWord:Editor.Model.JW_NegativeWord
    {
    }
}


namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Empty subclass; any change to JW_NegativeWord changes this type directly.
    /// </summary>
    public class MNegativeWord:JW_NegativeWord
    {
    }
}

// Stands in for the editor's licence check on advanced image edits (Editor.Application.Manager.CheckManager): it refuses.
namespace Editor.Application.Manager
{
    public static partial class CheckManager
    {
        /// <summary>Allowance for an advanced (image) edit of the given count; always refused.</summary>
        public static bool Permission_AdvancedEditCount(int aCount, object aOwner, bool aShowTip)
        {
            return false;
        }
    }
}

// Stands in for the editor's licence and permission checks (Editor.Application.Manager.CheckManager):
// every check refuses.
namespace Editor.Application.Manager
{
    public static partial class CheckManager
    {
        /// <summary>Permission for the expand and senior creative tabs; always refused.</summary>
        public static bool Permission_AdvancedCreative(object aOwner, bool aShowTip)
        {
            return false;
        }
    }
}

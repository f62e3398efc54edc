// Stands in for the editor's rank-check permission (Editor.Application.Manager.CheckManager): refuses.
namespace Editor.Application.Manager
{
    public static partial class CheckManager
    {
        /// <summary>Permission to check keyword ranks; always refused.</summary>
        public static bool Permission_LookRank(object aOwner, bool aShowTip)
        {
            return false;
        }
    }
}

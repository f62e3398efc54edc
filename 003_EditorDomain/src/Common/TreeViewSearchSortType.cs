/*
 * Lists the sort keys for tree view search; Name is its only member.
 */
namespace Editor.Domain.Common
{
    public enum TreeViewSearchSortType
        {
        Name = 0,
        }
}

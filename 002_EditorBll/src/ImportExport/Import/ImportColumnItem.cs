/*
 * Declares an import column item type that has no members.
 */
namespace Editor.BLL.ImportExport.Import
{
    public class ImportColumnItem
    {
    }
}

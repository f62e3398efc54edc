/*
 * Holds only the UUID column name, as a single string constant.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CUUID
    {
        public const string UUID = "UUID";
    }
}

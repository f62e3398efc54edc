/*
 * Names the four columns of a tabs table as string constants whose values equal their names.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CTabs
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string TabsName = "TabsName";
        public const string KeywordIDs = "KeywordIDs";
    }
}

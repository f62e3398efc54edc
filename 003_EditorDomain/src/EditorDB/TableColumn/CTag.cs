/*
 * Holds the column names of a tag table as string constants; it reuses the UUID, Tag, LocalStatus,
 * RepeatStatus, GroupUUID and PlanUUID names that CSublink also defines.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CTag
    {
        public const string UUID = "UUID";
        public const string DataType = "DataType";
        public const string Tag = "Tag";
        public const string LocalStatus = "LocalStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string GroupUUID = "GroupUUID";
        public const string PlanUUID = "PlanUUID";
    }
}

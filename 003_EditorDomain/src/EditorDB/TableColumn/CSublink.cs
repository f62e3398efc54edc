/*
 * Holds the column names of one table as string constants, so code can name a column through an
 * identifier instead of repeating the literal. Each constant's value is exactly its own name.
 * Because these are const fields, C# copies the values into any assembly that uses them, so a
 * change only takes effect there once that assembly is rebuilt.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSublink
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        public const string ConflictsStatus = "ConflictsStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string LocalStatus = "LocalStatus";
        /// <summary>
        /// Tag and the content columns after it come in pairs: a column, and a second one with the
        /// same name plus the suffix Bak. Keep both entries when adding or renaming such a column.
        /// </summary>
        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        /// <summary>
        /// There are four numbered SubpathText/SubpathUrl groups, 1 to 4, and each column in them
        /// has its Bak companion.
        /// </summary>
        public const string SubpathText1 = "SubpathText1";
        public const string SubpathText1Bak = "SubpathText1Bak";
        public const string SubpathUrl1 = "SubpathUrl1";
        public const string SubpathUrl1Bak = "SubpathUrl1Bak";
        public const string SubpathText2 = "SubpathText2";
        public const string SubpathText2Bak = "SubpathText2Bak";
        public const string SubpathUrl2 = "SubpathUrl2";
        public const string SubpathUrl2Bak = "SubpathUrl2Bak";
        public const string SubpathText3 = "SubpathText3";
        public const string SubpathText3Bak = "SubpathText3Bak";
        public const string SubpathUrl3 = "SubpathUrl3";
        public const string SubpathUrl3Bak = "SubpathUrl3Bak";
        public const string SubpathText4 = "SubpathText4";
        public const string SubpathText4Bak = "SubpathText4Bak";
        public const string SubpathUrl4 = "SubpathUrl4";
        public const string SubpathUrl4Bak = "SubpathUrl4Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason has no Bak companion, unlike the columns around it.
        /// </summary>
        public const string Reason = "Reason";
        /// <summary>
        /// In this group the Bak entry comes before its plain column, the reverse of the order
        /// above; the order of constants has no effect in C#.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

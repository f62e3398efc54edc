/*
 * Lists the column names of a report table as string constants whose values equal their names;
 * unlike CSublink, it has no UUID or Bak columns.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSublinkRpt
    {
        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

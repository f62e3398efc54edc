using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    /// <summary>The account's report rows, kept in its report database.</summary>
    public class BAccountRpt : BEditorDB<MAccountRpt>
    {
        /// <summary>The report rows of the account the key names, by date.</summary>
        public static List<MAccountRpt> GetReportList(DBKey aKey)
        {
            return GetList(new DBKey { DBType = EDBType.EditorReport, Key = aKey.Key }, null, null, CAccountRpt.ReportDate);
        }
    }
}

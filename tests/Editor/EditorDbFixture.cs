using System;
using System.IO;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Xunit;

namespace Tests.Editor
{
    /// <summary>Tests that set the DAL's static data folder or EditorConfig share this collection, so they never run at once.</summary>
    [CollectionDefinition("EditorDB", DisableParallelization = true)]
    public class EditorDbCollection
    {
    }

    public static class TempDb
    {
        public static DBKey New(string account = "1001")
        {
            SqliteDal.DataFolder = Path.Combine(Path.GetTempPath(), "editor_test_" + Guid.NewGuid().ToString("N"));
            DBKey.UserIndex = null;
            return new DBKey { DBType = EDBType.EditorDB, Key = account };
        }
    }
}

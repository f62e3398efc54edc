using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>Names one local database: its type and key (the account id); UserIndex is the user's sub-folder when set.</summary>
    public class DBKey
    {
        public static string UserIndex;

        public EDBType DBType;
        public string Key;

        public EDBType GetDBType()
        {
            return DBType;
        }
    }
}

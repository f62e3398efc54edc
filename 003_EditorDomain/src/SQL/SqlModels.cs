namespace Editor.Domain.SQL.Enum
{
    public enum ESqlConnectionSign
    {
        And,
        Or,
        AND = And
    }

    public enum ESqlSearchSign
    {
        等于,
        不等于,
        大于,
        大于等于,
        小于,
        小于等于,
        包含,
        相似
    }
}

namespace Editor.Domain.SQL.Model
{
    using Editor.Domain.SQL.Enum;

    public class SqlColumn
    {
        public string ColumnName;
        public string TableName;
    }

    /// <summary>One condition: Connection joins it to the one before; 包含 takes a list of values, 相似 a LIKE pattern.</summary>
    public class SqlWhere
    {
        public string ColumnName;
        public ESqlConnectionSign Connection;
        public ESqlSearchSign Search;
        public object Value;
    }
}

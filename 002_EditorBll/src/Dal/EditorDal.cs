/*
 * Declares the per-table contract IEditorDal<T> and implements it in EditorDal<T> as thin
 * pass-throughs to the static SqliteDal. Every call therefore opens the key's database file with
 * T's table made ready first. GetList, Add and Update map directly to Select, InsertList and
 * Update, and GetWhereContain builds an IN-style condition.
 */
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>One table of the editor database.</summary>
    public interface IEditorDal<T> where T : new()
    {
        SqlWhere GetWhereContain<V>(ESqlConnectionSign aConnection, string aColumn, IEnumerable<V> aValues);
        List<T> GetList(DBKey aKey, List<SqlWhere> aWheres, string aOrderBy, params string[] aColumns);
        void Add(DBKey aKey, IEnumerable<T> aItems);
        int Update(DBKey aKey, T aItem, params string[] aColumns);
    }
}

namespace Editor.DalSQLite.EditorDB
{
    using Editor.DalInterface.EditorDB;

    public class EditorDal<T> : IEditorDal<T> where T : new()
    {
        public SqlWhere GetWhereContain<V>(ESqlConnectionSign aConnection, string aColumn, IEnumerable<V> aValues)
        {
            // Boxing the values into a List<object> lets WhereSql add one parameter per value; an
            // empty sequence gives a condition that matches no rows.
            return SqliteDal.Where(aColumn, ESqlSearchSign.包含, aValues.Cast<object>().ToList(), aConnection);
        }

        public List<T> GetList(DBKey aKey, List<SqlWhere> aWheres, string aOrderBy, params string[] aColumns)
        {
            return SqliteDal.Select<T>(aKey, aWheres, aOrderBy, aColumns);
        }

        public void Add(DBKey aKey, IEnumerable<T> aItems)
        {
            SqliteDal.InsertList(aKey, aItems);
        }

        public int Update(DBKey aKey, T aItem, params string[] aColumns)
        {
            return SqliteDal.Update(aKey, aItem, aColumns);
        }
    }
}

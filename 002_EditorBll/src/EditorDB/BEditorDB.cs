/*
 * A generic static layer over SqliteDal for one model type, with thin subclasses that fix the
 * model, such as BPlan, BIdea and BAccount. GetList catches any failure, logs it and returns an
 * empty list, while Add and Update let SqliteDal's exceptions reach the caller. BAccount finds an
 * account by the numeric value of the key, and BKeyword's GetList streams rows through Query and
 * hands each one to ReaderToModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>Reads and writes one model's table in the account's database; failures are logged and give an empty result.</summary>
    public class BEditorDB<M> where M : new()
    {
        public static List<M> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlColumn> aColumns = null, string aOrderBy = null)
        {
            try
            {
                // The SqlColumn list is reduced to column names; null means every column is
                // selected.
                return SqliteDal.Select<M>(aKey, aWheres, aOrderBy, aColumns?.Select(c => c.ColumnName).ToArray());
            }
            catch (Exception ex)
            {
                XLogSys.Print.Error(ex);
                return new List<M>();
            }
        }

        /// <summary>
        /// Becomes a UUID IN (...) condition, so an empty list returns no rows.
        /// </summary>
        public static List<M> GetList(DBKey aKey, List<long> aUUIDs)
        {
            return GetList(aKey, new List<SqlWhere> { SqliteDal.Where("UUID", ESqlSearchSign.包含, aUUIDs) });
        }

        public static void Add(DBKey aKey, IEnumerable<M> aItems)
        {
            SqliteDal.InsertList(aKey, aItems);
        }

        public static int Update(DBKey aKey, M aItem, params string[] aColumns)
        {
            return SqliteDal.Update(aKey, aItem, aColumns);
        }
    }

    public class BPlan : BEditorDB<MPlan> { }

    public class BIdea : BEditorDB<MIdea> { }

    public class BAccount : BEditorDB<MAccount>
    {
        /// <summary>The account row whose ID is the key's account id; null when there is none.</summary>
        public static MAccount GetByAccountID(DBKey aKey)
        {
            // Converts aKey.Key with MyConvert.ToLong and matches the ID column; returns the first
            // row, or null when none matches.
            return GetList(aKey, new List<SqlWhere> { SqliteDal.Where("ID", ESqlSearchSign.等于, Pro.Common.MyConvert.ToLong(aKey.Key)) }).FirstOrDefault();
        }
    }

    public partial class BKeyword
    {
        /// <summary>The keywords with the given UUIDs, read through ReaderToModel (all columns, or only the listed ones).</summary>
        public static List<MKeyword> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            var list = new List<MKeyword>();
            try
            {
                // Only the listed columns are selected, or all of them when aColumns is null, and
                // the same array is passed to ReaderToModel for each row.
                SqliteDal.Query(aKey, typeof(MKeyword), new List<SqlWhere> { SqliteDal.Where("UUID", ESqlSearchSign.包含, aUUIDs) }, aColumns?.Select(c => c.ColumnName), r =>
                {
                    var model = new MKeyword();
                    ReaderToModel(r, model, aColumns);
                    list.Add(model);
                });
            }
            catch (Exception ex)
            {
                // On a failure, the rows read before the error are still returned.
                LogManager.Instance().Print.Error(ex);
            }
            return list;
        }
    }
}

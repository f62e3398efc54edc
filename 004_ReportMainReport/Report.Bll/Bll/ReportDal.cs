// The account's report database (SQLite, one file per DBKey) and one table per row model.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Report.DataInterface.Basic;
using Report.Model.Common;
using Report.Model.ReportDB;
using Report.Model.SQL.Model;

namespace Report.DataInterface.Basic
{
    public interface IBasic
    {
        DbCommand GetCustomCommand(DbConnection conn, string sql, IDictionary<string, object> parameters);
    }
}

namespace Report.Bll.ReportDB
{
    public class ReportDBManager
    {
        public ReportDbCon DbCon = new ReportDbCon();
    }

    public class ReportDbCon
    {
        /// <summary>Folder of the report databases: &lt;DataFolder&gt;/&lt;DBType&gt;/&lt;Key&gt;.db.</summary>
        public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");

        /// <summary>
        /// Holds the database files whose tables were already created in this process, keyed by
        /// full path, so later calls skip the CREATE statements.
        /// </summary>
        private static readonly ConcurrentDictionary<string, bool> ready = new ConcurrentDictionary<string, bool>();

        /// <summary>A closed connection to the key's database, its tables created on first use.</summary>
        public DbConnection GetConn(DBKey key)
        {
            // For example, a key whose DBType prints as A and whose Key is 123 gives
            // DataFolder/A/123.db.
            string file = Path.Combine(DataFolder, key.DBType.ToString(), key.Key + ".db");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var conn = new SqliteConnection("Data Source=" + file);
            // Two threads can both pass this check for a new file; every statement is CREATE TABLE
            // IF NOT EXISTS, so a second run leaves existing tables as they are.
            if (!ready.ContainsKey(file))
            {
                conn.Open();
                foreach (string sql in BLLManager.BLLFactory.CreateTableSql)
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                // The connection is closed again before it is returned; GetCustomCommand reopens
                // it when needed, and the caller owns and disposes it.
                conn.Close();
                ready[file] = true;
            }
            return conn;
        }
    }

    /// <summary>The table of one row model: a column per public field; rows are replaced by date range.</summary>
    public class DReport<T> : IBasic
    {
        /// <summary>
        /// Fields are read once per row type, and the order of this array sets the column order of
        /// both CREATE and INSERT.
        /// </summary>
        public static readonly FieldInfo[] Fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);
        /// <summary>
        /// Lookups ignore case, so a requested column "click" maps to the field name "Click".
        /// </summary>
        public static readonly Dictionary<string, FieldInfo> FieldMap = Fields.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);
        public readonly string Table = typeof(T).Name;
        public readonly string KeyColumn;

        public DReport(string keyColumn)
        {
            KeyColumn = keyColumn;
        }

        /// <summary>
        /// string and DateTime columns become TEXT, double becomes REAL, and every other type
        /// becomes INTEGER.
        /// </summary>
        public string CreateSql => "CREATE TABLE IF NOT EXISTS " + Table + " (" + string.Join(", ", Fields.Select(f => f.Name + " " +
            (f.FieldType == typeof(string) || f.FieldType == typeof(DateTime) ? "TEXT" : f.FieldType == typeof(double) ? "REAL" : "INTEGER"))) + ")";

        public DbCommand GetCustomCommand(DbConnection conn, string sql, IDictionary<string, object> parameters)
        {
            if (conn.State != ConnectionState.Open) conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (parameters != null)
                foreach (var p in parameters) AddParam(cmd, p.Key, p.Value);
            return cmd;
        }

        public static void AddParam(DbCommand cmd, string name, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = name;
            // DateTime values are stored as invariant yyyy-MM-dd HH:mm:ss text, so comparing RDate
            // as text orders the rows by time; null becomes DBNull.
            p.Value = value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }

        /// <summary>The date condition of a range: rows dated on the days start..end.</summary>
        protected virtual string DateWhere(DbCommand cmd, DateTime start, DateTime end)
        {
            AddParam(cmd, "@s", start.Date);
            // The end bound is exclusive and one day after end, so a range from one day to the
            // same day takes every row of that day, at any time.
            AddParam(cmd, "@e", end.Date.AddDays(1));
            return "RDate >= @s AND RDate < @e";
        }

        /// <summary>分日 (IsSingleDay): the stored rows of each day; 汇总: one row per key over the range, its figures summed.</summary>
        public DbCommand GetSelectSingleCommand(DbConnection conn, BaseReportFileFilter filter, List<long> ids, string orderBy, int? skip, int? take, params SqlColumn[] columns)
        {
            // No filter gives all rows, neither dated nor summed; a filter with IsSingleDay false
            // gives the summed form.
            return Select(conn, filter != null, filter != null && !filter.IsSingleDay, filter?.StartDate ?? default, filter?.EndDate ?? default, ids, orderBy, skip, take, columns);
        }

        public DbCommand GetSelectSingleCommand(DbConnection conn, DateTime start, DateTime end, List<long> ids, string orderBy, int? skip, int? take, params SqlColumn[] columns)
        {
            return Select(conn, true, false, start, end, ids, orderBy, skip, take, columns);
        }

        public DbCommand OldGetSelectCommand(DbConnection conn, BaseReportFileFilter filter, List<long> ids, string orderBy, int? skip, int? take, params SqlColumn[] columns)
        {
            return GetSelectSingleCommand(conn, filter, ids, orderBy, skip, take, columns);
        }

        /// <summary>The figures a sum adds up: the counts and money (numbers that are not IDs); Cpc is worked out again from them.</summary>
        private static bool Summed(FieldInfo f)
        {
            // For example, a long named Click is summed, a long named PlanID or a double named Cpc
            // is not, and an int field is never summed, since only long and double count.
            return (f.FieldType == typeof(long) || f.FieldType == typeof(double)) && !f.Name.EndsWith("ID") && f.Name != "Cpc";
        }

        /// <summary>Rows of the range (when dated) and ids (when given; none for an empty list), the named columns that exist plus RDate, or all.
        /// Summed: one row per key and the other columns that are not figures, dated by its first day.</summary>
        private DbCommand Select(DbConnection conn, bool dated, bool summed, DateTime start, DateTime end, List<long> ids, string orderBy, int? skip, int? take, SqlColumn[] columns)
        {
            var cmd = conn.CreateCommand();
            // Requested names the row type lacks are dropped, and the rest take the field's own
            // casing.
            var names = (columns ?? new SqlColumn[0]).Where(c => c != null && FieldMap.ContainsKey(c.ColumnName ?? "")).Select(c => FieldMap[c.ColumnName].Name).ToList();
            // RDate is added to any explicit column list so that each row keeps its date.
            if (names.Count > 0 && !names.Contains("RDate")) names.Add("RDate");
            // A summed query needs named columns to build its SUMs, so an empty list expands to
            // every field.
            if (summed && names.Count == 0) names = Fields.Select(f => f.Name).ToList();
            // The key column always comes first; every other column that is not a figure is
            // grouped as well, so two rows of one key that differ in such a column, such as a
            // name, stay apart.
            var groups = names.Where(n => n != "RDate" && n != "Cpc" && !Summed(FieldMap[n])).Prepend(KeyColumn).Distinct().ToList();
            // Cpc is worked out from the sums, not averaged: costs 3 and 5 over clicks 1 and 3
            // give 8 / 4 = 2. RDate becomes the group's earliest stored date.
            var select = !summed ? names : names.Select(n => n == "RDate" ? "MIN(RDate) AS RDate" : n == "Cpc" ? "CASE WHEN SUM(Click) > 0 THEN SUM(Cost) / SUM(Click) ELSE 0 END AS Cpc"
                : Summed(FieldMap[n]) ? "SUM(" + n + ") AS " + n : n).ToList();
            var where = new List<string> { "1=1" };
            if (dated) where.Add(DateWhere(cmd, start, end));
            // Null skips the id filter; an empty list gives IN (), which SQLite accepts and which
            // matches no row.
            if (ids != null)
            {
                for (int i = 0; i < ids.Count; i++) AddParam(cmd, "@i" + i, ids[i]);
                where.Add(KeyColumn + " IN (" + string.Join(", ", ids.Select((x, i) => "@i" + i)) + ")");
            }
            // orderBy is used only when it names a field; otherwise rows sort by RDate, then by
            // the key column.
            cmd.CommandText = "SELECT " + (names.Count > 0 ? string.Join(", ", select) : "*") + " FROM " + Table + " WHERE " + string.Join(" AND ", where)
                + (summed ? " GROUP BY " + string.Join(", ", groups) : "") + " ORDER BY " + (FieldMap.ContainsKey(orderBy ?? "") ? FieldMap[orderBy].Name : "RDate, " + KeyColumn);
            if (take.HasValue || skip.HasValue)
            {
                cmd.CommandText += " LIMIT @take OFFSET @skip";
                // SQLite reads LIMIT -1 as no limit, so a skip without a take returns every row
                // after the skipped ones.
                AddParam(cmd, "@take", take ?? -1);
                AddParam(cmd, "@skip", skip ?? 0);
            }
            return cmd;
        }

        /// <summary>Deletes the range's rows and inserts rows.</summary>
        public void Replace(DbConnection conn, DbTransaction tx, DateTime start, DateTime end, List<T> rows, Action<int> progress)
        {
            // Both commands join tx, so the delete and the inserts commit or roll back together
            // with the caller's transaction.
            using (var del = conn.CreateCommand())
            {
                del.Transaction = tx;
                // The delete uses the same DateWhere as Select, so it removes exactly the rows a
                // dated query of that range returns.
                del.CommandText = "DELETE FROM " + Table + " WHERE " + DateWhere(del, start, end);
                del.ExecuteNonQuery();
            }
            using (var ins = conn.CreateCommand())
            {
                ins.Transaction = tx;
                ins.CommandText = "INSERT INTO " + Table + " (" + string.Join(", ", Fields.Select(f => f.Name)) + ") VALUES (" + string.Join(", ", Fields.Select(f => "@" + f.Name)) + ")";
                for (int i = 0; i < rows.Count; i++)
                {
                    ins.Parameters.Clear();
                    foreach (var f in Fields) AddParam(ins, "@" + f.Name, f.GetValue(rows[i]));
                    ins.ExecuteNonQuery();
                    // progress receives the number of rows inserted so far, running from 1 to
                    // rows.Count.
                    progress?.Invoke(i + 1);
                }
            }
        }
    }

    /// <summary>Summed querywords are kept per exact range.</summary>
    public class DSumQueryword : DReport<MSumQueryword>
    {
        public DSumQueryword() : base("KeywordID")
        {
        }

        /// <summary>
        /// A row matches only when its StartDate and EndDate both equal the given days, so the sums
        /// of overlapping ranges are kept apart.
        /// </summary>
        protected override string DateWhere(DbCommand cmd, DateTime start, DateTime end)
        {
            AddParam(cmd, "@s", start.Date);
            AddParam(cmd, "@e", end.Date);
            return "StartDate = @s AND EndDate = @e";
        }
    }
}

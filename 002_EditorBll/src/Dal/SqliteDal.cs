// The editor's SQLite DAL. Set SqliteDal.DataFolder once (default <program folder>/Data); each DBKey has its own
// file <DataFolder>[/DBKey.UserIndex]/<DBType>[_<Key>].db. A model M : JW_X is stored in table JW_X with one column
// per public field, created (or widened) on first use. Calls: Insert(key, m), InsertList(key, ms),
// Select<M>(key, wheres, orderBy, columns...), Query(key, typeof(M), wheres, columns, reader => ...),
// Update(key, m, columns...) by UUID (or ID), Delete<M>(key, wheres); Where(column, sign, value) builds a condition.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;

namespace Editor.DalSQLite
{
    public static class SqliteDal
    {
        /// <summary>
        /// Read by every GetDBPath call, so a change takes effect on the next connection that is
        /// opened.
        /// </summary>
        public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");

        private static readonly ConcurrentDictionary<string, bool> Ready = new ConcurrentDictionary<string, bool>();

        public static string GetDBPath(DBKey key)
        {
            // DBKey.UserIndex is static and shared by all keys. For example, UserIndex "3" and key
            // "42" give <DataFolder>/3/<type>_42.db, while an empty key gives
            // <DataFolder>/<type>.db.
            string folder = string.IsNullOrEmpty(DBKey.UserIndex) ? DataFolder : Path.Combine(DataFolder, DBKey.UserIndex);
            return Path.Combine(folder, key.GetDBType() + (string.IsNullOrEmpty(key.Key) ? "" : "_" + key.Key) + ".db");
        }

        public static string TableName(Type model)
        {
            // Walks up the base types so a subclass shares its first JW_ ancestor's table; without
            // one, the model's own name is used.
            for (Type t = model; t != null; t = t.BaseType)
                if (t.Name.StartsWith("JW_")) return t.Name;
            return model.Name;
        }

        public static Dictionary<string, FieldInfo> Columns(Type model)
        {
            return model.GetFields(BindingFlags.Public | BindingFlags.Instance).ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Opens the database of the key with the model's table ready.</summary>
        public static SqliteConnection Open(DBKey key, Type model)
        {
            string path = GetDBPath(key);
            // Creating the folder tree lets the first use of a key work even where no Data folder
            // exists yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // With pooling off, disposing the connection really closes the file.
            var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            conn.Open();
            string table = TableName(model);
            // Fast path: this table was already checked on this file during this run.
            if (Ready.ContainsKey(path + "|" + table)) return conn;
            var have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "PRAGMA table_info(\"" + table + "\")";
                using (var r = cmd.ExecuteReader()) while (r.Read()) have.Add(r.GetString(1));
            }
            var sqls = new List<string>();
            var fields = Columns(model).Values.ToList();
            // A new table gets every field, and an existing one only gets ADD COLUMN for the
            // fields it lacks; columns are not dropped or retyped here.
            if (have.Count == 0)
                sqls.Add("CREATE TABLE IF NOT EXISTS \"" + table + "\" (" + string.Join(", ", fields.Select(f => "\"" + f.Name + "\" " + SqlType(f.FieldType))) + ")");
            else
                sqls.AddRange(fields.Where(f => !have.Contains(f.Name)).Select(f => "ALTER TABLE \"" + table + "\" ADD COLUMN \"" + f.Name + "\" " + SqlType(f.FieldType)));
            foreach (string sql in sqls)
                using (var cmd = conn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            // Marked only after every statement has succeeded, so a failed create or alter is
            // tried again on the next Open.
            Ready[path + "|" + table] = true;
            return conn;
        }

        public static void Insert<T>(DBKey key, T item)
        {
            // A single row goes through the batch path, inside its own transaction.
            InsertList(key, new List<T> { item });
        }

        public static void InsertList<T>(DBKey key, IEnumerable<T> items)
        {
            // Every public field is written, UUID or ID included; no key is generated here.
            var fields = Columns(typeof(T)).Values.ToList();
            using (var conn = Open(key, typeof(T)))
            using (var tran = conn.BeginTransaction())
            {
                foreach (T item in items)
                    using (var cmd = conn.CreateCommand())
                    {
                        // The column list and the @v placeholders follow the same field order, so
                        // fields A and B give ("A", "B") VALUES (@v0, @v1).
                        cmd.CommandText = "INSERT INTO \"" + TableName(typeof(T)) + "\" (" + string.Join(", ", fields.Select(f => "\"" + f.Name + "\"")) + ") VALUES (" + string.Join(", ", fields.Select((f, i) => "@v" + i)) + ")";
                        for (int i = 0; i < fields.Count; i++) cmd.Parameters.AddWithValue("@v" + i, ToDb(fields[i].GetValue(item)));
                        cmd.ExecuteNonQuery();
                    }
                // All rows commit together; an exception before Commit lets disposal roll the
                // transaction back, so no partial batch remains.
                tran.Commit();
            }
        }

        public static List<T> Select<T>(DBKey key, List<SqlWhere> wheres, string orderBy = null, params string[] columns) where T : new()
        {
            var list = new List<T>();
            var fields = Columns(typeof(T));
            Query(key, typeof(T), wheres, columns, r =>
            {
                T item = new T();
                for (int i = 0; i < r.FieldCount; i++)
                    if (fields.TryGetValue(r.GetName(i), out FieldInfo f)) f.SetValue(item, FromDb(r.GetValue(i), f.FieldType));
                list.Add(item);
            }, orderBy);
            return list;
        }

        /// <summary>Runs a SELECT on the model's table and calls onRow for each row (null/empty columns: all).</summary>
        public static void Query(DBKey key, Type model, List<SqlWhere> wheres, IEnumerable<string> columns, Action<DbDataReader> onRow, string orderBy = null)
        {
            using (var conn = Open(key, model))
            using (var cmd = conn.CreateCommand())
            {
                // Blank names are dropped, unknown ones throw ArgumentException from Column, and
                // duplicates are removed; if no names remain, the query selects *.
                var cols = (columns ?? Enumerable.Empty<string>()).Where(c => !string.IsNullOrEmpty(c)).Select(c => Column(model, c)).Distinct().ToList();
                cmd.CommandText = "SELECT " + (cols.Count == 0 ? "*" : string.Join(", ", cols)) + " FROM \"" + TableName(model) + "\"" + WhereSql(cmd, model, wheres)
                    + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + Column(model, orderBy));
                // onRow runs while the connection is open, so the reader is valid only inside the
                // callback.
                using (var r = cmd.ExecuteReader()) while (r.Read()) onRow(r);
            }
        }

        /// <summary>Writes the listed columns (all when none) of the row with the item's UUID, or its ID when the model has no UUID.</summary>
        public static int Update<T>(DBKey key, T item, params string[] columns)
        {
            var fields = Columns(typeof(T));
            // UUID takes precedence over ID, and a model with neither makes the indexer throw
            // KeyNotFoundException.
            FieldInfo id = fields.TryGetValue("UUID", out FieldInfo u) ? u : fields["ID"];
            // Names are looked up case-insensitively and an unknown one throws. With no columns
            // given, every field is set, the key column included.
            var set = (columns == null || columns.Length == 0 ? fields.Keys.ToArray() : columns).Select(c => fields[c]).ToList();
            using (var conn = Open(key, typeof(T)))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "UPDATE \"" + TableName(typeof(T)) + "\" SET " + string.Join(", ", set.Select((f, i) => "\"" + f.Name + "\" = @v" + i)) + " WHERE \"" + id.Name + "\" = @id";
                for (int i = 0; i < set.Count; i++) cmd.Parameters.AddWithValue("@v" + i, ToDb(set[i].GetValue(item)));
                cmd.Parameters.AddWithValue("@id", ToDb(id.GetValue(item)));
                // Returns the number of rows changed; 0 means no row had that key.
                return cmd.ExecuteNonQuery();
            }
        }

        public static int Delete<T>(DBKey key, List<SqlWhere> wheres)
        {
            using (var conn = Open(key, typeof(T)))
            using (var cmd = conn.CreateCommand())
            {
                // With no conditions, this deletes every row in the table.
                cmd.CommandText = "DELETE FROM \"" + TableName(typeof(T)) + "\"" + WhereSql(cmd, typeof(T), wheres);
                return cmd.ExecuteNonQuery();
            }
        }

        public static SqlWhere Where(string column, ESqlSearchSign sign, object value, ESqlConnectionSign connection = ESqlConnectionSign.And)
        {
            return new SqlWhere { ColumnName = column, Search = sign, Value = value, Connection = connection };
        }

        private static string Column(Type model, string name)
        {
            if (!Columns(model).TryGetValue(name, out FieldInfo f)) throw new ArgumentException("表 " + TableName(model) + " 没有列 " + name);
            return "\"" + f.Name + "\"";
        }

        private static string WhereSql(DbCommand cmd, Type model, List<SqlWhere> wheres)
        {
            if (wheres == null || wheres.Count == 0) return "";
            var sb = new System.Text.StringBuilder(" WHERE ");
            for (int i = 0; i < wheres.Count; i++)
            {
                SqlWhere w = wheres[i];
                // Conditions join left to right with no parentheses, and the first one's
                // Connection is ignored. For example, A, then B with Or, then C with And gives "A
                // OR B AND C", which SQL reads as A OR (B AND C).
                if (i > 0) sb.Append(w.Connection == ESqlConnectionSign.Or ? " OR " : " AND ");
                string p = "@w" + i;
                if (w.Search == ESqlSearchSign.包含)
                {
                    // A value that is not enumerable is treated as a one-item list.
                    var values = (w.Value as IEnumerable)?.Cast<object>().ToList() ?? new List<object> { w.Value };
                    // For the second condition (i = 1), three values give "col" IN (@w1_0, @w1_1,
                    // @w1_2); an empty list writes 0, which matches no row.
                    sb.Append(values.Count == 0 ? "0" : Column(model, w.ColumnName) + " IN (" + string.Join(", ", values.Select((v, j) => p + "_" + j)) + ")");
                    for (int j = 0; j < values.Count; j++) AddParam(cmd, p + "_" + j, values[j]);
                    continue;
                }
                // Any other sign, 等于 included, falls back to "=". 相似 passes the value to LIKE as
                // given, so the caller adds any wildcards.
                string op = w.Search == ESqlSearchSign.不等于 ? "<>" : w.Search == ESqlSearchSign.大于 ? ">" : w.Search == ESqlSearchSign.大于等于 ? ">="
                    : w.Search == ESqlSearchSign.小于 ? "<" : w.Search == ESqlSearchSign.小于等于 ? "<=" : w.Search == ESqlSearchSign.相似 ? "LIKE" : "=";
                sb.Append(Column(model, w.ColumnName) + " " + op + " " + p);
                AddParam(cmd, p, w.Value);
            }
            return sb.ToString();
        }

        private static void AddParam(DbCommand cmd, string name, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = ToDb(value);
            cmd.Parameters.Add(p);
        }

        private static string SqlType(Type t)
        {
            // Enums and bool are stored as INTEGER, to match ToDb; any other type not listed
            // becomes TEXT.
            if (t.IsEnum || t == typeof(bool) || t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)) return "INTEGER";
            return t == typeof(double) || t == typeof(float) || t == typeof(decimal) ? "REAL" : "TEXT";
        }

        private static object ToDb(object v)
        {
            if (v == null) return DBNull.Value;
            // Enums are stored as numbers, bools as 1 or 0, and DateTime as round-trip "o" text.
            // Strings, primitives and decimal pass through unchanged, and every other value is
            // stored as JSON text.
            if (v is Enum) return Convert.ToInt64(v);
            if (v is bool b) return b ? 1 : 0;
            if (v is DateTime d) return d.ToString("o", CultureInfo.InvariantCulture);
            if (v is string || v.GetType().IsPrimitive || v is decimal) return v;
            return JsonConvert.SerializeObject(v);
        }

        private static object FromDb(object v, Type t)
        {
            // NULL gives the target type's default, for example 0 for long and null for string.
            if (v == null || v is DBNull) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v));
            if (t == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            // RoundtripKind keeps the Kind that the "o" format wrote in ToDb.
            if (t == typeof(DateTime)) return DateTime.Parse(Convert.ToString(v), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (t == typeof(bool)) return Convert.ToInt64(v) != 0;
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            // The JSON fallback mirrors ToDb for lists and other complex fields.
            return JsonConvert.DeserializeObject(Convert.ToString(v), t);
        }
    }
}

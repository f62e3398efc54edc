using System;
using System.Collections.Generic;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    public static class GuidFactory
    {
        private static readonly object Lock = new object();

        /// <summary>A new positive UUID, recorded in the JW_UUID table of the key's database so it is never given twice there.</summary>
        public static long GetGuid(DBKey aKey)
        {
            lock (Lock)
            {
                while (true)
                {
                    long id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & long.MaxValue;
                    if (id == 0 || SqliteDal.Select<MUUID>(aKey, new List<SqlWhere> { SqliteDal.Where(CUUID.UUID, ESqlSearchSign.等于, id) }).Count > 0) continue;
                    SqliteDal.Insert(aKey, new MUUID { UUID = id });
                    return id;
                }
            }
        }
    }
}

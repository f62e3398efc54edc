using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Pro.Common;

namespace Editor.Application.Common
{
    /// <summary>
    /// Turns models with public fields into a table the grids can bind by column name; a named column
    /// the model lacks stays empty, an enum value shows its label.
    /// </summary>
    public static class ModelTable
    {
        public static DataTable ToTable(IEnumerable aRows, params string[] aColumns)
        {
            DataTable table = new DataTable();
            foreach (string c in aColumns) table.Columns.Add(c, c == "IsChecked" ? typeof(bool) : typeof(object));
            foreach (object row in aRows)
            {
                DataRow dr = table.NewRow();
                foreach (string c in aColumns)
                {
                    FieldInfo f = row.GetType().GetField(c);
                    if (f != null) dr[c] = Label(f.GetValue(row)) ?? DBNull.Value;
                    else if (c == "IsChecked") dr[c] = false;
                }
                table.Rows.Add(dr);
            }
            return table;
        }

        public static object Label(object aValue)
        {
            if (!(aValue is Enum)) return aValue;
            FieldInfo f = aValue.GetType().GetField(aValue.ToString());
            AttachBinderDataAttribute a = f == null ? null : f.GetCustomAttribute<AttachBinderDataAttribute>();
            return a == null ? aValue.ToString() : a.Label;
        }
    }
}

// Reading stored report rows: run a command, map a row to its model; account totals.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using CsvHelper;
using Report.Bll.ReportDB;
using Report.Bll.ReportDownload;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using Report.Model.SQL.Model;
using static Report.Bll.BLLManager;

namespace Report.Bll.ReportDB
{
    public class BReport<T>
    {
        /// <summary>Runs the command (opening its connection if closed, and closing it again) and hands its reader to read.</summary>
        public static void GetDataReader(DbCommand command, Action<DbDataReader> read)
        {
            var conn = command.Connection;
            bool open = conn.State != ConnectionState.Open;
            if (open) conn.Open();
            try
            {
                using (var reader = command.ExecuteReader()) read(reader);
            }
            finally
            {
                command.Dispose();
                if (open) conn.Close();
            }
        }

        /// <summary>Copies the reader's columns into the model's fields of the same name (only the named columns and RDate, when columns are given).</summary>
        public static void ReaderToModel(DbDataReader reader, T model, params SqlColumn[] columns)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!DReport<T>.FieldMap.TryGetValue(reader.GetName(i), out var f) || reader.IsDBNull(i)) continue;
                if (columns != null && columns.Length > 0 && f.Name != "RDate" && !columns.Any(c => string.Equals(c?.ColumnName, f.Name, StringComparison.OrdinalIgnoreCase))) continue;
                f.SetValue(model, f.FieldType == typeof(DateTime) ? reader.GetDateTime(i) : Convert.ChangeType(reader.GetValue(i), f.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }

    public class BPlan : BReport<MPlan> { }
    public class BGroup : BReport<MGroup> { }
    public class BTemplate : BReport<MTemplate> { }
    public class BKeyword : BReport<MKeyword> { }
    public class BInvalidClick : BReport<MInvalidClick> { }
    public class BAccountRegion : BReport<MAccountRegion> { }
    public class BCityReport : BReport<MCityReport> { }

    public class BQueryword : BReport<MQueryword>
    {
        public static void GetSumDataReader(DbCommand command, Action<DbDataReader> read)
        {
            BReport<MSumQueryword>.GetDataReader(command, read);
        }

        public static void ReaderSumToModel(DbDataReader reader, MSumQueryword model)
        {
            BReport<MSumQueryword>.ReaderToModel(reader, model);
        }
    }

    public class BAccountRpt : BReport<MAccountRpt>
    {
        /// <summary>Totals of the seven days before today.</summary>
        public static AccountSevenCost GetSevenDaysReport(DBKey key, TaskCommand task)
        {
            return GetAccountReportFromDateRange(key, DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-1), task);
        }

        /// <summary>Downloads the account report of the range into the key's database and returns the stored totals.</summary>
        public static AccountSevenCost GetAccountReportFromDateRange(DBKey key, DateTime start, DateTime end, TaskCommand task)
        {
            var download = new TaskCommand(key, task?.Name);
            if (task != null) download.ProgressEvent += (t, current, total) => task.ReportValue(current, total);
            new AccountReportManage(download).Download(start, end);
            var sum = new AccountSevenCost { StartDate = start.Date, EndDate = end.Date };
            GetDataReader(BLLFactory.AccountRpt.GetSelectSingleCommand(BLLFactory.DBManager.DbCon.GetConn(key), start, end, null, null, null, null), reader =>
            {
                while (reader.Read())
                {
                    var m = new MAccountRpt();
                    ReaderToModel(reader, m);
                    sum.Impression += m.Impression;
                    sum.Click += m.Click;
                    sum.Cost += m.Cost;
                }
            });
            sum.Cpc = sum.Click > 0 ? Math.Round(sum.Cost / sum.Click, 2) : 0;
            return sum;
        }
    }
}

namespace Report.Bll.Export
{
    public static class ExportReport
    {
        /// <summary>Writes the fields as the current CSV record (the caller ends it with NextRecord).</summary>
        public static void SaveDataToCSV(List<string> fields, CsvWriter writer)
        {
            foreach (string field in fields) writer.WriteField(field);
        }
    }
}

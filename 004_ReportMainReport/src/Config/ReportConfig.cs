// The report program's fixed settings.
namespace Report.MainReport.Config
{
    public static class ReportConfig
    {
        /// <summary>Ids per query when a report is exported in batches.</summary>
        public static int TaskCount = 200;

        /// <summary>Rows in each top-keyword list.</summary>
        public static int Report_KeywordTopNum = 10;
    }
}

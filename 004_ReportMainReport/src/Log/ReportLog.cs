// The report program's logger name (ReportLog.Report.Print) over the one logger.
using Pro.Common;

namespace Report.MainReport.Log
{
    public class ReportLog
    {
        public static readonly ReportLog Report = new ReportLog();

        public LogPrinter Print => LogPrinter.Default;
    }
}

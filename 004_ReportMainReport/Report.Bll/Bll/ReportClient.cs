// The account's report files kept by the platform.
using System.Collections.Generic;
using Pro.Common;
using Privonex.MainSDK;
using Report.Model.Common;
using Report.Model.MReportClient;

namespace Report.BLL.Report
{
    public static class BReportClient
    {
        public static readonly BReportFile BReportFile = new BReportFile();
    }

    public class BReportFile
    {
        /// <summary>The key's account files whose dates overlap the filter's days (all files without a filter).</summary>
        public List<MReportFile> GetReportFile(DBKey key, ReportFileFilter filter)
        {
            return PlatformSdk.GetReportFiles<MReportFile>(MyConvert.ToLong(key.Key))
                .FindAll(f => filter == null || (f.StartDate.Date <= filter.EndDate.Date && f.EndDate.Date >= filter.StartDate.Date));
        }
    }
}

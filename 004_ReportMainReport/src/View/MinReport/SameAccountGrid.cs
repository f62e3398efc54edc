// The account rows of the account list (refreshed today's figures): their CSV cells, as the account report shows them.
using System.Collections.Generic;
using Report.MainReport.Model;
using Report.MainReport.View.BaseReportControls;

namespace Report.MainReport.View.MinReport
{
    public class SameAccountGrid
    {
        public static List<string> GetContentData(VAccountRpt aRow)
        {
            return CenterAccountHelper.GetContentData(aRow);
        }
    }
}

// The report rows as the panels and exports show them: the stored row plus the account name and the date label.
using System.Reflection;
using Report.Model.ReportDB;

namespace Report.MainReport.Model
{
    internal static class ViewCopy
    {
        /// <summary>Copies every public field of the stored row type.</summary>
        public static void Copy<TM>(TM aFrom, TM aTo)
        {
            foreach (FieldInfo f in typeof(TM).GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(aTo, f.GetValue(aFrom));
        }
    }

    public class VAccountRpt : MAccountRpt { public string VAccountName; public string VDataRange; public void CopyNew(MAccountRpt m) { ViewCopy.Copy(m, this); } }
    public class VPlan : MPlan { public string VAccountName; public string VDataRange; public void CopyNew(MPlan m) { ViewCopy.Copy(m, this); } }
    public class VGroup : MGroup { public string VAccountName; public string VDataRange; public void CopyNew(MGroup m) { ViewCopy.Copy(m, this); } }
    public class VTemplate : MTemplate { public string VAccountName; public string VDateRange; public void CopyNew(MTemplate m) { ViewCopy.Copy(m, this); } }
    public class VKeyword : MKeyword { public string VAccountName; public string VDateRange; public void CopyNew(MKeyword m) { ViewCopy.Copy(m, this); } }
    public class VInvalidateClick : MInvalidClick { public string VAccountName; public string VDateRange; public void CopyNew(MInvalidClick m) { ViewCopy.Copy(m, this); } }
    public class VRegion : MAccountRegion { public string VAccountName; public string VDateRange; public void CopyNew(MAccountRegion m) { ViewCopy.Copy(m, this); } }
    public class VCity : MCityReport { public string VAccountName; public string VDateRange; public void CopyNew(MCityReport m) { ViewCopy.Copy(m, this); } }

    public class VQueryword : MQueryword
    {
        public string VAccountName;
        public string VDateRange;
        public void CopyNew(MQueryword m) { ViewCopy.Copy(m, this); }
        public void CopySumNew(MSumQueryword m) { ViewCopy.Copy<MQueryword>(m, this); }
    }
}

namespace Report.MainReport.Model.Export
{
    /// <summary>One export column: its letter's field and title.</summary>
    public class ExportColumnItem
    {
        public string Column { get; set; }
        public string Title { get; set; }
    }
}

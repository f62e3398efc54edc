/*
 * Holds string constants naming the columns of an account table and an account report table, so
 * code can name a column with a constant instead of a typed literal. Each constant's value is the
 * same text as its identifier.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    ///  账户表中文名对应
    /// </summary>
    public class CAccount
    {
        /// <summary>
        /// Being const, these values are compiled into calling code, so changing one means
        /// rebuilding its callers.
        /// </summary>
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string LocalStatus = "LocalStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string ChildStatus = "ChildStatus";
        public const string Tag = "Tag";
        /// <summary>
        /// Tag, Budget, BudgetType, Regions and ExcludeIps each pair with a Bak-suffixed column.
        /// </summary>
        public const string TagBak = "TagBak";
        public const string Budget = "Budget";
        public const string BudgetBak = "BudgetBak";
        public const string BudgetType = "BudgetType";
        public const string BudgetTypeBak = "BudgetTypeBak";
        public const string Regions = "Regions";
        public const string RegionsBak = "RegionsBak";
        public const string ExcludeIps = "ExcludeIps";
        public const string ExcludeIpsBak = "ExcludeIpsBak";
        public const string Name = "Name";
        public const string Balance = "Balance";
        public const string TotalCost = "TotalCost";
        public const string TotalPayment = "TotalPayment";
        public const string Domain = "Domain";
        public const string OpenDomain = "OpenDomain";
        public const string WeeklyBudget = "WeeklyBudget";
        public const string LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// 账户报告数据 表中文名对应
    /// </summary>
    public class CAccountRpt
    {
        /// <summary>
        /// ID and LastUpdateTime hold the same strings as in CAccount, so both tables share those
        /// column names.
        /// </summary>
        public const string ID = "ID";
        public const string Click = "Click";
        public const string Cost = "Cost";
        public const string Impression = "Impression";
        public const string Cpc = "Cpc";
        public const string Ctr = "Ctr";
        public const string ReportDate = "ReportDate";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

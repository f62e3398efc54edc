/*
 * Row models for plans, accounts and creatives: each JW_ class holds a table's columns as public
 * fields, and each M class derives from it and adds nothing. Status columns are enums, and the
 * *Bak fields sit beside the values they pair with.
 */
using System;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public class JW_Plan
    {
        public static class Fields
        {
            public const string PlanType = "PlanType";
        }

        /// <summary>
        /// _.type is the same string as Fields.PlanType, "PlanType", so either name gives the plan
        /// type column.
        /// </summary>
        public static class _
        {
            public const string type = Fields.PlanType;
        }

        public long UUID;
        public long ID;
        public string Name;
        public int PlanType;
        public double Budget;
        public int ShowProb;
        public EOnlineStatus OnlineStatus;
        public EPause Pause;
        public string RegionsBak;
    }

    public class MPlan : JW_Plan
    {
    }

    /// <summary>Columns per CAccount.</summary>
    public class JW_Account
    {
        public long UUID;
        public long ID;
        public string LocalStatus;
        public EOnlineStatus OnlineStatus;
        public EChildStatus ChildStatus;
        public ETagType Tag;
        public ETagType TagBak;
        public double Budget;
        public double BudgetBak;
        public EBudgetType BudgetType;
        public EBudgetType BudgetTypeBak;
        public string Regions;
        public string RegionsBak;
        public string ExcludeIps;
        public string ExcludeIpsBak;
        public string Name;
        public double Balance;
        public double TotalCost;
        public double TotalPayment;
        public string Domain;
        public string OpenDomain;
        public double WeeklyBudget;
        public DateTime LastUpdateTime;
    }

    public class MAccount : JW_Account
    {
    }

    public class JW_Idea
    {
        public long UUID;
        public long ID;
        public long PlanUUID;
        public long GroupUUID;
        public long GroupID;
        public string Title;
        public string Desc1;
        public string ShowUrl;
        public string VisitUrl;
        public EOnlineStatus OnlineStatus;
        public EPause Pause;
    }

    public class MIdea : JW_Idea
    {
    }
}

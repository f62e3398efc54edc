/*
 * Row models for keyword groups, tags, the UUID table, and account and sublink report figures;
 * four of the models have no columns at all.
 */
using System;

namespace Editor.Domain.EditorDB
{
    /// <summary>关键词分组（列见 CTabs）</summary>
    public class JW_Tabs
    {
        public long UUID;
        public long ID;
        public string TabsName;
        /// <summary>
        /// The model holds all the IDs in a single string, not a list.
        /// </summary>
        public string KeywordIDs;
    }

    /// <summary>标记（列见 CTag）</summary>
    public class JW_Tag
    {
        public long UUID;
        public int DataType;
        public int Tag;
        public string LocalStatus;
        public int RepeatStatus;
        public long GroupUUID;
        public long PlanUUID;
    }

    /// <summary>UUID 表（列见 CUUID）</summary>
    public class JW_UUID
    {
        public long UUID;
    }

    /// <summary>账户报告数据（列见 CAccountRpt）</summary>
    public class JW_AccountRpt
    {
        /// <summary>
        /// Cpc and Ctr are stored values beside Click, Cost and Impression; nothing here works them
        /// out.
        /// </summary>
        public long ID;
        public int Click;
        public double Cost;
        public int Impression;
        public double Cpc;
        public double Ctr;
        public DateTime ReportDate;
        public DateTime LastUpdateTime;
    }

    /// <summary>子链报告数据（列见 CSublinkRpt）</summary>
    public class JW_SublinkRpt
    {
        public long ID;
        public int Click;
        public double Cost;
        public int Impression;
        public double Cpc;
        public double Ctr;
        public DateTime ReportDate;
        public DateTime LastUpdateTime;
    }

    public class JW_KeywordRpt
    {
    }

    public class JW_LogRpt
    {
    }

    public class JW_NegativeWord
    {
    }

    public class JW_PhoneRpt
    {
    }
}

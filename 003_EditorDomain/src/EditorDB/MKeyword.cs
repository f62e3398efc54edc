/*
 * Keyword rows: JW_Keyword lists the columns, many paired with a *Bak field, and MKeyword adds one
 * SqlSet method per column that converts a raw database value with MyConvert and stores it. Enum
 * columns are read as integers and cast, so any stored number is kept. LastUpdateTime is the only
 * column parsed by hand rather than through MyConvert.
 */
using System;
using System.Globalization;
using Editor.Domain.CommEnum;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    public class JW_Keyword
    {
        /// <summary>
        /// DB_TableName is a static field, not a const, so its value can be changed at run time.
        /// </summary>
        public static string DB_TableName = "JW_Keyword";

        public static class Fields
        {
            /// <summary>The column the rank spider needs to find a keyword's plan.</summary>
            public const string SpiderPlans = "PlanUUID";
        }

        public long UUID;
        public long ID;
        public long PlanUUID;
        public long PlanID;
        public long GroupUUID;
        public long GroupID;
        public EConflictsStatus ConflictsStatus;
        public ERepeatStatus RepeatStatus;
        public EOnlineStatus OnlineStatus;
        public string LocalStatus;
        public ETagType Tag;
        public ETagType TagBak;
        public string Word;
        public string WordBak;
        /// <summary>
        /// WordLength is its own column beside Word; nothing in this class works it out from Word.
        /// </summary>
        public int WordLength;
        public int WordLengthBak;
        public string PinYin;
        public string PinYinBak;
        public string Repeat;
        public string RepeatBak;
        public double Price;
        public double PriceBak;
        public string VisitUrl;
        public string VisitUrlBak;
        public EMatchType MatchType;
        public EMatchType MatchTypeBak;
        public EPause Pause;
        public EPause PauseBak;
        public double Quality;
        public string Reason;
        public DateTime LastUpdateTime;
        public string Rank;
        public long RankTime;
        public string RankRegion;
        public long Tabs;
    }

    /// <summary>SqlSet* take a database value (DBNull gives the default).</summary>
    public class MKeyword : JW_Keyword
    {
        /// <summary>
        /// Each setter writes only its own field, so the setters can run in any order and a row can
        /// be filled column by column.
        /// </summary>
        public void SqlSetUUID(object v) { UUID = MyConvert.ToLong(v); }
        public void SqlSetID(object v) { ID = MyConvert.ToLong(v); }
        public void SqlSetPlanUUID(object v) { PlanUUID = MyConvert.ToLong(v); }
        public void SqlSetPlanID(object v) { PlanID = MyConvert.ToLong(v); }
        public void SqlSetGroupUUID(object v) { GroupUUID = MyConvert.ToLong(v); }
        public void SqlSetGroupID(object v) { GroupID = MyConvert.ToLong(v); }
        /// <summary>
        /// The integer is cast without a check, so an integer that names no member of the enum is
        /// still stored as that value.
        /// </summary>
        public void SqlSetConflictsStatus(object v) { ConflictsStatus = (EConflictsStatus)MyConvert.ToInt(v); }
        public void SqlSetRepeatStatus(object v) { RepeatStatus = (ERepeatStatus)MyConvert.ToInt(v); }
        public void SqlSetOnlineStatus(object v) { OnlineStatus = (EOnlineStatus)MyConvert.ToInt(v); }
        public void SqlSetLocalStatus(object v) { LocalStatus = MyConvert.ToString(v); }
        public void SqlSetTag(object v) { Tag = (ETagType)MyConvert.ToInt(v); }
        public void SqlSetTagBak(object v) { TagBak = (ETagType)MyConvert.ToInt(v); }
        public void SqlSetWord(object v) { Word = MyConvert.ToString(v); }
        public void SqlSetWordBak(object v) { WordBak = MyConvert.ToString(v); }
        public void SqlSetWordLength(object v) { WordLength = MyConvert.ToInt(v); }
        public void SqlSetWordLengthBak(object v) { WordLengthBak = MyConvert.ToInt(v); }
        public void SqlSetPinYin(object v) { PinYin = MyConvert.ToString(v); }
        public void SqlSetPinYinBak(object v) { PinYinBak = MyConvert.ToString(v); }
        public void SqlSetRepeat(object v) { Repeat = MyConvert.ToString(v); }
        public void SqlSetRepeatBak(object v) { RepeatBak = MyConvert.ToString(v); }
        public void SqlSetPrice(object v) { Price = MyConvert.ToDouble(v); }
        public void SqlSetPriceBak(object v) { PriceBak = MyConvert.ToDouble(v); }
        public void SqlSetVisitUrl(object v) { VisitUrl = MyConvert.ToString(v); }
        public void SqlSetVisitUrlBak(object v) { VisitUrlBak = MyConvert.ToString(v); }
        public void SqlSetMatchType(object v) { MatchType = (EMatchType)MyConvert.ToInt(v); }
        public void SqlSetMatchTypeBak(object v) { MatchTypeBak = (EMatchType)MyConvert.ToInt(v); }
        public void SqlSetPause(object v) { Pause = (EPause)MyConvert.ToInt(v); }
        public void SqlSetPauseBak(object v) { PauseBak = (EPause)MyConvert.ToInt(v); }
        public void SqlSetQuality(object v) { Quality = MyConvert.ToDouble(v); }
        public void SqlSetReason(object v) { Reason = MyConvert.ToString(v); }
        /// <summary>
        /// A value already typed DateTime is taken as it is; otherwise its text is parsed with the
        /// invariant culture and RoundtripKind, so an ISO text ending in Z keeps UTC kind, and text
        /// that does not parse gives DateTime.MinValue.
        /// </summary>
        public void SqlSetLastUpdateTime(object v) { LastUpdateTime = v is DateTime d ? d : DateTime.TryParse(MyConvert.ToString(v), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out d) ? d : DateTime.MinValue; }
        public void SqlSetRank(object v) { Rank = MyConvert.ToString(v); }
        public void SqlSetRankTime(object v) { RankTime = MyConvert.ToLong(v); }
        public void SqlSetRankRegion(object v) { RankRegion = MyConvert.ToString(v); }
        public void SqlSetTabs(object v) { Tabs = MyConvert.ToLong(v); }
    }
}

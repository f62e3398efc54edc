using System.Collections.Generic;

namespace Editor.Domain.Common.LookingRank
{
    public enum EDeviceType
    {
        All,
        PC
    }

    /// <summary>One keyword to look up: its word, the region text "province city", and the hosts (or whole URLs) that are its own.</summary>
    public class MKeywordRank
    {
        public EDeviceType DeviceType;
        public long PlanUUID;
        public long KeywordUuId;
        public string Region;
        public long RegionCode;
        public int AccountId;
        public string Word;
        public long GroupId;
        public string VisitUrl;
        public DBKey DBkey;
        public bool IsSecoundURL;
        public List<string> IdeaUrls = new List<string>();
    }
}

using System.Collections.Concurrent;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>A filter of the add windows' group tree: text, and at most one of exist / online status / pause.</summary>
    public class TreeViewSearchTask
    {
        public DBKey Key;
        public ConcurrentDictionary<TreeViewSearchType, object> Search = new ConcurrentDictionary<TreeViewSearchType, object>();
    }

    /// <summary>Keeps groups that have (1) or have not (0) an item of Type.</summary>
    public class TreeViewSearchExist
    {
        public int ExistStatus;
        public EDataType Type;
    }

    public enum EExist
    {
        Empty = 0,
        Exist = 1
    }

    public static class TreeExistStatus
    {
        public const int Not = (int)EExist.Empty;
    }
}

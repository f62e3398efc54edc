using System;
using System.Linq;
using System.Reflection;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>What the add windows do to a new creative template before it is added.</summary>
    public class BTemplate<M> : BEditorDB<M> where M : TemplateBase, new()
    {
        private static readonly FieldInfo[] Fields = typeof(M).GetFields(BindingFlags.Public | BindingFlags.Instance);

        /// <summary>A new UUID unique in the account's database, no server id, tagged new, paused, statuses cleared.</summary>
        public static void SetAddDefault(DBKey aKey, M aSource)
        {
            if (aSource == null) return;
            aSource.UUID = GuidFactory.GetGuid(aKey);
            aSource.ID = 0;
            aSource.ConflictsStatus = EConflictsStatus.Default;
            aSource.RepeatStatus = ERepeatStatus.Default;
            aSource.OnlineStatus = EOnlineStatus.None;
            aSource.LocalStatus = string.Empty;
            aSource.Tag = ETagType.Add;
            aSource.Pause = EPause.pause;
            aSource.Reason = string.Empty;
            aSource.LastUpdateTime = DateTime.Now;
        }

        /// <summary>Repeat becomes the item's content key (its own text fields, trimmed, joined by '|'), which finds duplicates.</summary>
        public static void UpdateRepeat(M aSource)
        {
            if (aSource == null) return;
            aSource.Repeat = string.Join("|", Fields.Where(f => f.FieldType == typeof(string) && f.DeclaringType != typeof(TemplateBase)
                && !f.Name.EndsWith("Bak") && !f.Name.EndsWith("Relations")).Select(f => ((string)f.GetValue(aSource) ?? string.Empty).Trim()));
        }

        /// <summary>Copies every field X that has an XBak twin into that twin.</summary>
        public static void UpdateBak(M aSource)
        {
            if (aSource == null) return;
            foreach (FieldInfo bak in Fields.Where(f => f.Name.EndsWith("Bak")))
            {
                FieldInfo live = Fields.FirstOrDefault(f => f.Name == bak.Name.Substring(0, bak.Name.Length - 3));
                if (live != null) bak.SetValue(aSource, live.GetValue(aSource));
            }
        }
    }

    public class BHighlight : BTemplate<MHighlight> { }

    public class BIos : BTemplate<MIos> { }

    public class BSeniorIos : BTemplate<MSeniorIos> { }

    public class BSeniorImgLink : BTemplate<MSeniorImgLink> { }

    public partial class BAndroid
    {
        public static void SetAddDefault(DBKey aKey, MAndroid aSource)
        {
            BTemplate<MAndroid>.SetAddDefault(aKey, aSource);
        }

        public static void UpdateRepeat(MAndroid aSource)
        {
            BTemplate<MAndroid>.UpdateRepeat(aSource);
        }
    }
}

/*
 * Declares the business classes for the remaining template kinds and for groups, plus
 * BTemplateAdd. BTemplateAdd maps each template EDataType to its model type and writes one item
 * into several groups at once. Kinds is also read by the tree filter to pick the table for an
 * exist filter. AddToGroups reads the target group rows and gives each copy a UUID from
 * GuidFactory, plus the plan and ids of its group. It then inserts all copies in a single
 * InsertList call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public class BPhone : BTemplate<MPhone> { }
    public class BSeniorAndroid : BTemplate<MSeniorAndroid> { }
    public class BSeniorAndroidMulti : BTemplate<MSeniorAndroidMulti> { }
    public class BSeniorBanner : BTemplate<MSeniorBanner> { }
    public class BSeniorBooking : BTemplate<MSeniorBooking> { }
    public class BSeniorBooth : BTemplate<MSeniorBooth> { }
    public class BSeniorCss : BTemplate<MSeniorCss> { }
    public class BSeniorDetail : BTemplate<MSeniorDetail> { }
    public class BSeniorGolden : BTemplate<MSeniorGolden> { }
    public class BSeniorHunter : BTemplate<MSeniorHunter> { }
    public class BSeniorIosMulti : BTemplate<MSeniorIosMulti> { }

    public class BGroup : BEditorDB<MGroup> { }

    /// <summary>The write behind the add windows' AddCommand, and the model of each template kind.</summary>
    public static class BTemplateAdd
    {
        /// <summary>
        /// The key is the model's type name without its first letter, parsed as an EDataType:
        /// MSeniorIos becomes SeniorIos. A name with no matching enum member, or a repeated key,
        /// makes type initialisation throw.
        /// </summary>
        public static readonly Dictionary<EDataType, Type> Kinds = new[]
        {
            typeof(MAndroid), typeof(MIos), typeof(MPhone), typeof(MHighlight), typeof(MSeniorCss), typeof(MSeniorAndroid), typeof(MSeniorImgLink),
            typeof(MSeniorGolden), typeof(MSeniorAndroidMulti), typeof(MSeniorBooth), typeof(MSeniorBanner), typeof(MSeniorBooking),
            typeof(MSeniorDetail), typeof(MSeniorIos), typeof(MSeniorIosMulti), typeof(MSeniorHunter)
        }.ToDictionary(t => (EDataType)Enum.Parse(typeof(EDataType), t.Name.Substring(1)));

        /// <summary>
        /// MemberwiseClone is protected, so it is reached through reflection. The copies are
        /// shallow and share reference fields.
        /// </summary>
        private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Writes one copy of the item under each group (its plan and ids taken from the group row); gives the new UUIDs.</summary>
        public static List<long> AddToGroups<M>(DBKey aKey, List<long> aGroupUUIDs, M aItem) where M : TemplateBase
        {
            // If a UUID comes back in more than one row, the first row is kept; a UUID with no row
            // is absent from the dictionary.
            var groups = BGroup.GetList(aKey, aGroupUUIDs).GroupBy(g => g.UUID).ToDictionary(g => g.Key, g => g.First());
            var items = new List<M>();
            // A group listed twice still receives only one copy. An empty list inserts nothing and
            // returns an empty list.
            foreach (long uuid in aGroupUUIDs.Distinct())
            {
                // The first group takes aItem itself, so the caller's object is changed and
                // inserted. Later groups get clones of aItem in its already-changed state.
                M item = items.Count == 0 ? aItem : (M)Clone.Invoke(aItem, null);
                // Only the first copy keeps a nonzero UUID set by the caller. Clones always get a
                // new UUID, because cloning copied the first copy's UUID. Example: groups [5, 5,
                // 9] with UUID 0 give two items, both with new UUIDs.
                if (items.Count > 0 || item.UUID == 0) item.UUID = GuidFactory.GetGuid(aKey);
                item.GroupUUID = uuid;
                // Without a group row, the copy's GroupID, PlanUUID and PlanID are left as they
                // were.
                if (groups.TryGetValue(uuid, out MGroup group))
                {
                    item.GroupID = group.ID;
                    item.PlanUUID = group.PlanUUID;
                    item.PlanID = group.PlanID;
                }
                items.Add(item);
            }
            SqliteDal.InsertList(aKey, items);
            // UUIDs are returned in the order of the distinct group UUIDs.
            return items.Select(i => i.UUID).ToList();
        }
    }
}

/*
 * Builds a two-level tree of an account's plans and their groups, and narrows it for the add
 * windows. Load reads all plans and groups once and attaches groups to plans by PlanUUID. Filter
 * returns new plan nodes holding only the groups that pass, and leaves the input plan nodes
 * unchanged. GroupsOf turns a mixed selection of plan and group UUIDs into group UUIDs. Filter
 * uses BTemplateAdd.Kinds to find which model table an exist filter reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>A plan or group node of the add windows' tree.</summary>
    public class SelectTreeNode
    {
        /// <summary>
        /// Load sets Plan on plan nodes and Group on their children.
        /// </summary>
        public EDataType Type;
        public long UUID;
        public string Name;
        public EOnlineStatus OnlineStatus;
        public EPause Pause;
        /// <summary>
        /// Load fills this only on plan nodes; group nodes keep the empty list.
        /// </summary>
        public List<SelectTreeNode> Children = new List<SelectTreeNode>();
    }

    /// <summary>Loads an account's plans with their groups, and filters the groups by a TreeViewSearchTask.</summary>
    public static class BSelectTree
    {
        public static List<SelectTreeNode> Load(DBKey aKey)
        {
            // A plan with no groups gets an empty sequence from the lookup, so it still appears
            // with no children. A group whose PlanUUID matches no plan is left out of the tree.
            var groups = BGroup.GetList(aKey, new List<SqlWhere>()).ToLookup(g => g.PlanUUID);
            return BPlan.GetList(aKey, new List<SqlWhere>()).Select(p => new SelectTreeNode
            {
                Type = EDataType.Plan, UUID = p.UUID, Name = p.Name, OnlineStatus = p.OnlineStatus, Pause = p.Pause,
                Children = groups[p.UUID].Select(g => new SelectTreeNode { Type = EDataType.Group, UUID = g.UUID, Name = g.Name, OnlineStatus = g.OnlineStatus, Pause = g.Pause }).ToList()
            }).ToList();
        }

        /// <summary>The groups given, and the groups of the plans given.</summary>
        public static List<long> GroupsOf(List<SelectTreeNode> aPlans, IEnumerable<long> aParents)
        {
            // A null aParents counts as empty, so the result is then an empty list.
            var parents = new HashSet<long>(aParents ?? Enumerable.Empty<long>());
            // A group is kept if its own UUID or its plan's UUID is in the set. Example: parents
            // {P1, G7}, where P1 holds G1 and G2 and P2 holds G7, gives [G1, G2, G7]. Each child
            // is visited once, so a group picked both ways appears once.
            return aPlans.SelectMany(p => p.Children.Where(g => parents.Contains(g.UUID) || parents.Contains(p.UUID))).Select(g => g.UUID).ToList();
        }

        /// <summary>Plans that keep at least one group passing the filter, with only those groups. A plan name matching the text keeps its groups.</summary>
        public static List<SelectTreeNode> Filter(DBKey aKey, List<SelectTreeNode> aPlans, TreeViewSearchTask aTask)
        {
            // With no task, every condition below is open, so each plan that has at least one
            // group is returned.
            var search = aTask?.Search ?? new System.Collections.Concurrent.ConcurrentDictionary<TreeViewSearchType, object>();
            // Text is trimmed, so whitespace alone matches everything at the plan test. Contains
            // compares ordinally and is case-sensitive.
            string text = search.TryGetValue(TreeViewSearchType.Text, out object t) ? Convert.ToString(t)?.Trim() : null;
            HashSet<long> having = null;
            var exist = search.TryGetValue(TreeViewSearchType.Exist, out object e) ? e as TreeViewSearchExist : null;
            // The exist filter applies only when its Type is a key of Kinds; otherwise having
            // stays null and this condition is skipped.
            if (exist != null && BTemplateAdd.Kinds.TryGetValue(exist.Type, out Type model))
            {
                having = new HashSet<long>();
                // Gathers the GroupUUID values read from that kind's table.
                SqliteDal.Query(aKey, model, null, new[] { "GroupUUID" }, r => having.Add(Convert.ToInt64(r.GetValue(0))));
            }
            // A present but null value means no filter. Enum or integer values both convert
            // through Convert.ToInt64.
            long? online = search.TryGetValue(TreeViewSearchType.OnlineStatus, out object o) && o != null ? Convert.ToInt64(o) : (long?)null;
            long? pause = search.TryGetValue(TreeViewSearchType.Pause, out object p) && p != null ? Convert.ToInt64(p) : (long?)null;
            var result = new List<SelectTreeNode>();
            foreach (SelectTreeNode plan in aPlans)
            {
                // When the plan name matches, all its groups pass the text test but must still
                // pass the other conditions.
                bool planText = string.IsNullOrEmpty(text) || (plan.Name ?? "").Contains(text);
                // For the exist test, a nonzero ExistStatus keeps groups found in having and zero
                // keeps groups not found there.
                var groups = plan.Children.Where(g => (planText || (g.Name ?? "").Contains(text))
                    && (having == null || having.Contains(g.UUID) == (exist.ExistStatus != 0))
                    && (online == null || (long)g.OnlineStatus == online)
                    && (pause == null || (long)g.Pause == pause)).ToList();
                // A plan left with no group is dropped. The new node copies the plan's fields, but
                // its Children are the same group node objects as in the input.
                if (groups.Count > 0)
                    result.Add(new SelectTreeNode { Type = plan.Type, UUID = plan.UUID, Name = plan.Name, OnlineStatus = plan.OnlineStatus, Pause = plan.Pause, Children = groups });
            }
            return result;
        }
    }
}

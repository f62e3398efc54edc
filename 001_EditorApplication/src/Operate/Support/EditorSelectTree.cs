using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;

namespace Editor.Application.MainWindow
{
    /// <summary>The plan / group tree of the add windows; each node has a check box.</summary>
    public class EditorSelectTree : TreeView
    {
    }

    /// <summary>Loads an account's plans and groups into an EditorSelectTree, filters them, and gives the ticked groups.</summary>
    public class EditorSelectTreeHelper
    {
        private readonly EditorSelectTree tree;
        private readonly EDataType[] levels;
        private readonly HashSet<long> ticked = new HashSet<long>();
        private List<SelectTreeNode> plans = new List<SelectTreeNode>();
        private DBKey key;

        public EditorSelectTreeHelper(EditorSelectTree aTree, EDataType[] aLevels)
        {
            tree = aTree;
            levels = aLevels;
        }

        /// <summary>Reads the plans and groups off the UI thread, ticks the given groups (or all groups of given plans), then shows them.</summary>
        public void ToLoadAsyn(DBKey aKey, List<long> aParents)
        {
            key = aKey;
            Task.Run(() => BSelectTree.Load(aKey)).ContinueWith(t =>
            {
                if (t.Exception != null) { LogHelper.Print.Error(t.Exception); return; }
                tree.Dispatcher.Invoke(() =>
                {
                    plans = t.Result;
                    ticked.UnionWith(BSelectTree.GroupsOf(plans, aParents));
                    Show(plans);
                });
            });
        }

        public void ToSearch(TreeViewSearchTask aTask)
        {
            List<SelectTreeNode> all = plans;
            Task.Run(() => BSelectTree.Filter(aTask.Key ?? key, all, aTask)).ContinueWith(t =>
            {
                if (t.Exception != null) { LogHelper.Print.Error(t.Exception); return; }
                tree.Dispatcher.Invoke(() => Show(t.Result));
            });
        }

        /// <summary>UUIDs of the ticked groups.</summary>
        public List<long> GetSelectGroupIndex()
        {
            return ticked.ToList();
        }

        /// <summary>Label of the window's level n from the bottom (1: group, 2: plan).</summary>
        private string LevelName(int aFromBottom)
        {
            return levels != null && levels.Length >= aFromBottom ? levels[levels.Length - aFromBottom].GetAttachBinderData() : null;
        }

        private void Show(List<SelectTreeNode> aPlans)
        {
            tree.Items.Clear();
            foreach (SelectTreeNode plan in aPlans)
            {
                var groupBoxes = new List<CheckBox>();
                var planBox = new CheckBox { Content = plan.Name, ToolTip = LevelName(2) };
                var planItem = new TreeViewItem { Header = planBox, IsExpanded = true };
                foreach (SelectTreeNode group in plan.Children)
                {
                    long uuid = group.UUID;
                    var box = new CheckBox { Content = group.Name, ToolTip = LevelName(1), IsChecked = ticked.Contains(uuid) };
                    box.Checked += (s, e) => ticked.Add(uuid);
                    box.Unchecked += (s, e) => ticked.Remove(uuid);
                    groupBoxes.Add(box);
                    planItem.Items.Add(new TreeViewItem { Header = box });
                }
                planBox.IsChecked = groupBoxes.Count > 0 && groupBoxes.All(b => b.IsChecked == true);
                planBox.Click += (s, e) => groupBoxes.ForEach(b => b.IsChecked = planBox.IsChecked == true);
                tree.Items.Add(planItem);
            }
        }
    }
}

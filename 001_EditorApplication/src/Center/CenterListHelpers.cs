/*
 * Loads one template table's rows for an account on a pool thread, adds plan and group names to
 * them and gives the finished table to a grid on the grid's own thread. ToDisplayCenter shows the
 * busy sign, runs ToLoadRows in Task.Run, then goes back through InvokeHelper to set the grid's
 * source and hide the sign. ToClearCenter empties the grid. Tables come from ModelTable.ToTable
 * with the fixed RowColumns list, so the grid's bindings and that list must use the same names.
 * The two subclasses tie the helper to one view and one item type, and the highlight helper also
 * builds missing cell templates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Editor.Application.Common;
using Editor.Application.CustomControls.JwBusySign;
using Editor.BLL.EditorDB;
using Editor.BLL.SoloAssistantBLL;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Center
{
    /// <summary>
    /// Fills a center list grid with the current account's items of one template table; the grid's
    /// columns bind the row's fields by name (PName, GroupName: the plan's and the group's names).
    /// </summary>
    public class CenterListHelper<M> where M : TemplateBase, new()
    {
        /// <summary>
        /// If the model has no public field for a name, its column stays empty, except IsChecked,
        /// which is false. ToLoadRows then writes PName and GroupName where a name is found.
        /// </summary>
        public static readonly string[] RowColumns = { "ErrorStatus", "Tag", "IsChecked", "ID", "RCost", "RClick", "RImpression", "RCpc", "RCtr",
            "Keyword", "Price", "MatchType", "OnlineStatus", "Pause", "Reason", "PName", "GroupName", "LastUpdateTime" };

        DataGrid _grid;
        EditorBusySign _busy;

        public CenterListHelper(DataGrid aGrid, EditorBusySign aBusy)
        {
            _grid = aGrid;
            _busy = aBusy;
            _busy.Visibility = Visibility.Collapsed;
        }

        public void ToDisplayCenter(DBKey aKey)
        {
            _busy.Visibility = Visibility.Visible;
            // On a failure the exception is only logged, and the busy sign is hidden only on the
            // success path.
            Task.Run(() =>
            {
                try
                {
                    DataTable table = ToLoadRows(aKey);
                    // The grid belongs to the UI thread, so its source and the sign are changed
                    // through its dispatcher, and Invoke blocks the pool thread until that is
                    // done.
                    InvokeHelper.Invoke(_grid, () => { _grid.ItemsSource = table.DefaultView; _busy.Visibility = Visibility.Collapsed; });
                }
                catch (Exception ex)
                {
                    GlobalVar.Print.Error(ex);
                }
            });
        }

        public void ToClearCenter()
        {
            // InvokeOnCheck runs at once when called on the UI thread, so the grid is already
            // empty when this returns.
            InvokeHelper.InvokeOnCheck(_grid, () => { _grid.ItemsSource = null; _busy.Visibility = Visibility.Collapsed; });
        }

        /// <summary>The items of the account with their plan and group names.</summary>
        public static DataTable ToLoadRows(DBKey aKey)
        {
            List<M> items = BEditorDB<M>.GetList(aKey, (List<SqlWhere>)null);
            // Names are fetched only for UUIDs the items use, each UUID once. GroupBy with First
            // keeps one name if a UUID comes back twice, where ToDictionary alone would throw on
            // the repeated key.
            Dictionary<long, string> plans = BPlan.GetList(aKey, items.Select(i => i.PlanUUID).Distinct().ToList())
                .GroupBy(p => p.UUID).ToDictionary(g => g.Key, g => g.First().Name);
            Dictionary<long, string> groups = BGroup.GetList(aKey, items.Select(i => i.GroupUUID).Distinct().ToList())
                .GroupBy(g => g.UUID).ToDictionary(g => g.Key, g => g.First().Name);
            DataTable table = ModelTable.ToTable(items, RowColumns);
            // ToTable adds one row per item in list order, so row i belongs to items[i] and names
            // can be written by index.
            for (int i = 0; i < items.Count; i++)
            {
                string name;
                // A missing UUID leaves the cell empty. For example, if items use plans 7 and 9
                // and only 7 comes back, only the rows of plan 7 get a PName.
                if (plans.TryGetValue(items[i].PlanUUID, out name)) table.Rows[i]["PName"] = name;
                if (groups.TryGetValue(items[i].GroupUUID, out name)) table.Rows[i]["GroupName"] = name;
            }
            return table;
        }

        /// <summary>Gives each named column with no cell template a text cell bound to its name.</summary>
        protected static void ToBindColumns(DataGrid aGrid, params string[] aNames)
        {
            // Names pair with columns by position, and the loop stops at the shorter of the two.
            for (int i = 0; i < aNames.Length && i < aGrid.Columns.Count; i++)
            {
                DataGridTemplateColumn column = aGrid.Columns[i] as DataGridTemplateColumn;
                // Null names, columns that are not template columns and columns with a template
                // from the markup are left as they are.
                if (aNames[i] == null || column == null || column.CellTemplate != null) continue;
                FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty, new Binding(aNames[i]));
                column.CellTemplate = new DataTemplate { VisualTree = text };
            }
        }
    }

    public class CenterAndroidHelper : CenterListHelper<MAndroid>
    {
        public CenterAndroidHelper(CenterAndroid aControl) : base(aControl.CenterAndroidGrid, aControl.BusySign) { }
    }

    public class CenterHighlightHelper : CenterListHelper<MHighlight>
    {
        public CenterHighlightHelper(CenterHighlight aControl) : base(aControl.CenterHighlightGrid, aControl.BusySign)
        {
            // The null third name leaves the IsChecked column alone. Pairing follows this grid's
            // column order, which is why PName comes after RCtr here and not where it sits in
            // RowColumns.
            ToBindColumns(aControl.CenterHighlightGrid, "ErrorStatus", "Tag", null, "ID", "RCost", "RClick", "RImpression", "RCpc", "RCtr",
                "PName", "GroupName", "OnlineStatus", "Pause", "Reason", "LastUpdateTime");
        }
    }
}

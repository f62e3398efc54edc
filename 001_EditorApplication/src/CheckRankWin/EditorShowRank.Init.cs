/*
 * Builds the rank window for one account. It keeps the key and the plan-to-keyword pairs, hooks up
 * the combo boxes and buttons, then runs three setup steps in a fixed order.
 */
using System.Collections.Generic;
using Editor.Domain.Common;

namespace Editor.Application.CheckRankWin
{
    public partial class EditorShowRank
    {
        /// <summary>The rank window for an account's keywords (keyword UUIDs grouped by plan).</summary>
        public EditorShowRank(DBKey aKey, Dictionary<long, List<long>> aPairs)
        {
            InitializeComponent();
            dbkey = aKey;
            dicpair = aPairs;
            // The region maps are created before the setup calls below, so those calls can use
            // them.
            dcRegions = new Dictionary<long, int>();
            dChoosedRegions = new Dictionary<long, List<int>>();
            ComboBox_Region.SelectionChanged += ComboBox_Region_SelectionChanged;
            ComboBox_RegionAll.SelectionChanged += ComboBox_RegionAll_SelectionChanged;
            Button_Show.Click += Button_Show_Click;
            Button_SetdetRegion.Click += Button_SetdetRegion_Click;
            Button_SetDefRegion.Click += Button_SetDefRegion_Click;
            Button_ShowAll.Click += Button_ShowAll_Click;
            // Handlers are attached first, so any selection change made during setup also reaches
            // them.
            GetPlanLists();
            GetRegionsPlanWithKeyword();
            CheckedPlanRegionSetting();
        }
    }
}

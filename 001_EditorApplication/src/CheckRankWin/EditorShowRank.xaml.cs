/*
 * Lets the user pick a search region and queue PC rank checks for the keywords held in dicpair,
 * grouped by plan. The plan panel offers only the regions that every plan with a concrete region
 * list shares: GetRegionsPlanWithKeyword loads those keywords' plans, reduces their region lists
 * through GetWeighByRefion into dicregiont and fills the province box, and
 * ComboBox_Region_SelectionChanged fills the city box from it. The background panel offers every
 * province and its cities straight from RegionManager. CheckedPlanRegionSetting fills dcRegions
 * and dChoosedRegions, which GetRankInfo reads when 所有地域 is chosen, so both must be set before a
 * check is started. Failures are logged, and region problems are shown in Label_Error.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Editor.BLL;
using Editor.BLL.CheckRank;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Jwsem.shenmaapi.Common;
using Newtonsoft.Json;
using Pro.Common;
using Pro.Common.FileHelper;
using Pro.ExControls.Windows;
using Editor.Application.Log;
namespace Editor.Application.CheckRankWin
{
    /// <summary>
    /// EditorShowRank.xaml 的交互逻辑
    /// </summary>
    public partial class EditorShowRank : PopupWindow
    {
        /// <summary>
        /// 所有的 推广计划 对应的 创意(对应 对应的关键词id)
        /// </summary>
        private Dictionary<long, List<long>> dicpair;
        /// <summary>
        /// Maps a province area code to that province's item and the cities offered under it;
        /// GetRegionsPlanWithKeyword fills it and ComboBox_Region_SelectionChanged reads it to fill
        /// the city box.
        /// </summary>
        private Dictionary<int, MRegionProvinceItem> dicregiont;
        private EDeviceType deviceType = EDeviceType.All;
        /// <summary>
        /// Account key passed to every data and settings call; its Key is also read as the account
        /// id, and both settings buttons return early when it is null.
        /// </summary>
        private DBKey dbkey;
        /// <summary>
        /// Maps a plan UUID to the city code stored for that plan in the default-region INI file,
        /// or -2 when none is stored; CheckedPlanRegionSetting replaces it on each call.
        /// </summary>
        private Dictionary<long, int> dcRegions;
        /// <summary>
        /// Maps a plan UUID to the region codes the plan promotes in, taken from the account when
        /// the plan's own list is [1]; GetRankInfo walks it for plans without a stored city.
        /// </summary>
        private Dictionary<long, List<int>> dChoosedRegions;

        #region 推广地域选择回调
        /// <summary>
        /// 推广地域选择回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_Region_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                MRegionCodeItem item = ComboBox_Region.SelectedItem as MRegionCodeItem;
                if (item == null)
                {
                    return;
                }
                int province = item.areacode;

                // For the placeholder (-1) and 所有地域 (0), the city box shows the item itself and
                // is disabled. Neither is normally a key in dicregiont, so the method returns
                // right after.
                if (province == -1 || province == 0)
                {
                    ComboBox_RegionCity.ItemsSource = new List<MRegionCodeItem> { item };
                    ComboBox_RegionCity.IsEnabled = false;
                    ComboBox_RegionCity.SelectedIndex = 0;
                }

                // Any code without an entry, including the two special codes above, leaves the
                // city box as already set.
                if (!dicregiont.ContainsKey(province))
                {
                    return;
                }
                // A province with cities enables the city box and selects its first city; one
                // without cities shows the province itself, disabled, so that Button_Show_Click
                // repeats the province text.
                if (dicregiont[province].CityItems.Count > 0)
                {
                    ComboBox_RegionCity.IsEnabled = true;
                    ComboBox_RegionCity.ItemsSource = dicregiont[province].CityItems;
                    ComboBox_RegionCity.SelectedIndex = 0;
                }
                else
                {
                    ComboBox_RegionCity.ItemsSource = new List<MRegionCodeItem> { item };
                    ComboBox_RegionCity.IsEnabled = false;
                    ComboBox_RegionCity.SelectedIndex = 0;

                }

            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->ComboBox_Region_SelectionChanged", ex);
            }
        }
        #endregion

        #region 所有地址请求
        /// <summary>
        /// 所有地址请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_RegionAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                MRegionCodeItem item = ComboBox_RegionAll.SelectedItem as MRegionCodeItem;
                if (item == null)
                {
                    return;
                }
                int province = item.areacode;
                List<MRegionCodeItem> Cty = new List<MRegionCodeItem>();
                // Cities come from RegionManager and not from the plans, so this panel offers
                // every city of the chosen province.
                Cty = RegionManager.GetCityRegions(province);
                if (Cty.Count > 0)
                {
                    // ItemsSource is cleared before the new list is assigned, and index 0 is then
                    // selected so the first city is chosen by default.
                    Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                    {
                        ComboBox_RegionCityAll.ItemsSource = null;
                        ComboBox_RegionCityAll.IsEnabled = true;
                        ComboBox_RegionCityAll.ItemsSource = Cty;
                        ComboBox_RegionCityAll.SelectedIndex = 0;

                    });
                }
                else
                {
                    // A province without cities appears as its own only, disabled entry, which
                    // Button_ShowAll_Click reads as the province text twice.
                    Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                    {
                        ComboBox_RegionCityAll.ItemsSource = new List<MRegionCodeItem> { item };
                        ComboBox_RegionCityAll.IsEnabled = false;
                        ComboBox_RegionCityAll.SelectedIndex = 0;
                    });
                }

            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->ComboBox_RegionAll_SelectionChanged", ex);
            }

        }
        #endregion

        #region 点击取词按钮
        /// <summary>
        /// 点击取词按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Show_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With nothing selected or an empty list, the plan panel is locked with the
                // no-keyword message.
                if (ComboBox_Region.SelectedItem == null || ComboBox_Region.Items.Count <= 0)
                {
                    NoRegion();
                    return;
                }
                // The placeholder item stays selectable; choosing it only shows a prompt and
                // starts nothing.
                if (ComboBox_Region.Text == "请选择地域")
                {
                    MessageDialog.Show("请选择地域", "");
                    return;
                }
                string region = ComboBox_Region.Text.ToString();
                // A disabled city box that still has items holds the province item itself, so the
                // province text is repeated. For example, province P without cities gives "P P", P
                // with city C selected gives "P C", and 所有地域 gives "所有地域 所有地域".
                if (!ComboBox_RegionCity.IsEnabled && ComboBox_RegionCity.Items.Count > 0)//省
                {
                    region = region + " " + ComboBox_Region.Text.ToString();
                }
                else//市
                {
                    region = region + " " + ComboBox_RegionCity.Text.ToString();
                }
                if (string.IsNullOrEmpty(region))
                {
                    return;
                }
                // true makes GetRankInfo read the code from ComboBox_RegionCity and allows the
                // per-plan override for 所有地域.
                GetRankInfo(region, true);
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->Button_Show_Click", ex);
            }
        }
        #endregion

        #region   获取当前推广计划列表
        /// <summary>
        /// 获取当前推广计划列表
        /// </summary>
        private void GetPlanLists()
        {
            var Cty = new List<MRegionCodeItem>();
            // Only level-0 items, the provinces, go into the background province box, and the
            // first one is selected so the panel starts with a choice.
            foreach (MRegionCodeItem item in RegionManager.AllRegionList)
            {
                if (item.arealevel == 0)
                {
                    Cty.Add(item);
                }
            }
            ComboBox_RegionAll.ItemsSource = Cty;
            ComboBox_RegionAll.SelectedIndex = 0;
        }
        #endregion

        #region  搜索某计划下的关键词并取出地域
        /// <summary>
        /// 搜索某计划下的关键词并取出地域
        /// </summary>
        private void GetRegionsPlanWithKeyword()
        {
            try
            {
                // dicpair must be filled before this runs; without keyword ids the plan panel is
                // locked.
                if (dicpair == null || dicpair.Count <= 0)
                {
                    NoRegion();
                    return;
                }
                List<string> PlanNameLists = new List<string>();
                // A null result means GetWeighByRefion has already locked the panel through
                // NoRegionInRegionList, so nothing more is done here.
                dicregiont = GetRegionsByKeywordID(dicpair);
                if (dicregiont == null)
                {
                    return;
                }
                var ListRegionproc = new List<MRegionCodeItem>();
                var ListRegionprocessed = new List<MRegionCodeItem>();

                foreach (int id in dicregiont.Keys)
                {
                    // Key 0 stands for all regions and has no province item; 所有地域 is offered
                    // after the placeholder below.
                    if (id == 0)
                    {
                        continue;
                    }
                    // Every key other than 0 is a province code, because GetWeighByRefion files
                    // each city under its parent.
                    ListRegionprocessed.Add(dicregiont[id].ProvinceItem);
                }

                //排序城市地区
                foreach (MRegionCodeItem item in ListRegionprocessed.OrderBy(items => items.areacode))
                {
                    ListRegionproc.Add(item);
                }
                // The placeholder uses code -1, which ComboBox_Region_SelectionChanged treats as
                // no region and which Button_Show_Click rejects by its text.
                MRegionCodeItem tmpRegion = new MRegionCodeItem();
                tmpRegion.areaname = "请选择地域";
                tmpRegion.areacode = -1;
                ListRegionproc.Insert(0, tmpRegion);
                // 所有地域 follows it: GetRankInfo then checks each keyword in its plan's default region.
                if (RegionManager.AllRegionItem != null)
                {
                    ListRegionproc.Insert(1, RegionManager.AllRegionItem);
                }

                // Final order: the placeholder, then 所有地域 when it is available, then the provinces
                // in ascending code order.
                ComboBox_Region.ItemsSource = ListRegionproc;

                if (ComboBox_Region.Items.Count <= 0)
                {
                    NoRegion();
                    return;
                }
                // Exactly one province is preselected. Otherwise the user has to choose.
                if (ListRegionprocessed.Count == 1)
                {
                    {
                        // Setting SelectedItem to this object works because the same instance sits
                        // in ListRegionproc, the ItemsSource.
                        ComboBox_Region.SelectedItem = ListRegionprocessed[0];
                    }
                }
                else
                {
                    ComboBox_Region.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->GetRegionsPlanWithKeyword", ex);

            }
        }
        #endregion

        #region 当前计划没有关键词
        /// <summary>
        /// 当前计划没有关键词
        /// </summary>
        private void NoRegion()
        {
            // Adds a plain text item rather than a region item, then disables the province box,
            // ComboBox_RegionCity and the show button, so the user can only read the message.
            ComboBox_Region.Items.Add("请选择地域");
            ComboBox_Region.SelectedIndex = 0;
            ComboBox_Region.IsEnabled = false;
            ComboBox_RegionCity.IsEnabled = false;
            Label_Error.Content = "当前计划没有关键词！";
            Button_Show.IsEnabled = false;
        }
        #endregion

        #region 无此地域
        /// <summary>
        /// 无此地域
        /// </summary>
        private void NoRegionInRegionList()
        {
            // Locks the plan panel the same way as NoRegion but with a message asking for a plan
            // or account-bound regions; GetWeighByRefion calls it when a plan that takes the
            // account's regions finds none that parse.
            ComboBox_Region.Items.Add("无此地域");
            ComboBox_Region.SelectedIndex = 0;
            ComboBox_Region.IsEnabled = false;
            ComboBox_RegionCity.IsEnabled = false;
            Label_Error.Content = "请先选择计划 或 账号下绑定地域！";
            Button_Show.IsEnabled = false;
        }
        #endregion

        #region 遍历选择的地域 进行实话转换
        /// <summary>
        /// 遍历选择的地域 进行实话转换
        /// </summary>
        /// <param name="_mpairs"></param>
        /// <returns></returns>
        public Dictionary<int, MRegionProvinceItem> GetRegionsByKeywordID(Dictionary<long, List<long>> _mpairs)
        {
            Dictionary<int, MRegionProvinceItem> dicRegionProvince = new Dictionary<int, MRegionProvinceItem>();
            try
            {
                // A null input gives an empty map rather than null, although the normal path can
                // still return null from GetWeighByRefion.
                if (_mpairs == null)
                {
                    return dicRegionProvince;
                }

                List<SqlColumn> sqlCols = new List<SqlColumn>();
                sqlCols.Add(new SqlColumn());
                var _keys = new List<MKeyword>();
                List<MPlan> _Plans = new List<MPlan>();
                List<long> planUuIdlist = new List<long>();
                // Keywords are loaded with the SpiderPlans column of the keyword table, and only
                // each keyword's PlanUUID is used below.
                SqlColumn spider = new SqlColumn() { ColumnName = JW_Keyword.Fields.SpiderPlans, TableName = JW_Keyword.DB_TableName };
                foreach (KeyValuePair<long, List<long>> item in _mpairs)
                {
                    _keys.AddRange(BKeyword.GetList(dbkey, item.Value, spider));
                }
                // Collects one plan UUID per keyword, so a plan with many keywords appears many
                // times in the list passed to BPlan.GetList.
                foreach (MKeyword key in _keys)
                {
                    planUuIdlist.Add(key.PlanUUID);
                }
                _Plans.AddRange(BPlan.GetList(dbkey, planUuIdlist));
                return GetWeighByRefion(_Plans);
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->GetRegionsByKeWordID", ex);
                return dicRegionProvince;
            }
        }
        #endregion

        #region 遍历选择的地域 进行实话转换
        /// <summary>
        /// 遍历选择的地域 进行实话转换
        /// </summary>
        /// <param name="plans">推广计划</param>
        /// <returns></returns>
        private Dictionary<int, MRegionProvinceItem> GetWeighByRefion(List<MPlan> plans)
        {

            int nallcount = 0;//用于判断 是否为推广通用
            var alregions = new List<MRegionCodeItem>();
            // Maps a region code to the number of times it appears across the expanded lists of
            // the counted plans; it is compared with nallcount to keep the codes that every
            // counted plan shares.
            Dictionary<int, int> regionChose = new Dictionary<int, int>();
            var itemp = new List<MRegionProvinceItem>();
            Dictionary<int, MRegionProvinceItem> regiontockey = new Dictionary<int, MRegionProvinceItem>();
            // Caches the account's region JSON under the account id, so the account is loaded once
            // for all plans with an empty list.
            var namedic = new Dictionary<Int64, string>();

            try
            {

                foreach (MPlan plan in plans)
                {
                    var regions = new List<int>();

                    // RegionsBak is a JSON array of codes: [0] means all regions, a list starting
                    // with 1 means the account's regions, and an empty array also falls back to
                    // the account. A plan whose value fails to parse is skipped and not counted.
                    var plandefon = MyJson.Deserialize<List<int>>(plan.RegionsBak);
                    if (plandefon == null)
                    {
                        continue;
                    }
                    if (plandefon.Count == 0)
                    {
                        if (!namedic.ContainsKey(Pro.Common.StringExtensions.ToInt(dbkey.Key)))
                        {
                            MAccount mAccount = BAccount.GetByAccountID(dbkey);
                            namedic[Pro.Common.StringExtensions.ToInt(dbkey.Key)] = mAccount.Regions;
                        }

                        // Account regions that fail to parse count as [0], meaning all regions.
                        plandefon = MyJson.Deserialize<List<int>>(namedic[Pro.Common.StringExtensions.ToInt(dbkey.Key)]) ?? new List<int> { 0 };
                    }
                    if (plandefon.Count == 1 && plandefon[0] == 0)
                    {
                        regions.Add(plandefon[0]);
                    }
                    else if (plandefon.Count > 0 && plandefon[0] == 1)
                    {
                        // Swaps in the account's regions; if they fail to parse, the plan panel is
                        // locked and the whole method returns null.
                        plandefon = MyJson.Deserialize<List<int>>(BAccount.GetByAccountID(dbkey).Regions);
                        if (plandefon == null)
                        {
                            NoRegionInRegionList();
                            return null;
                        }

                    }
                    // A plan that means all regions adds nothing to regionChose and does not raise
                    // nallcount, so it never narrows the result.
                    if (plandefon.Count == 1 && plandefon[0] == 0)
                    {
                        regions.Add(plandefon[0]);
                    }
                    else
                    {
                        // Each code is kept, and a province code also brings in all its cities, so
                        // a plan bound to a province counts as covering each of that province's
                        // cities.
                        foreach (int acode in plandefon)
                        {
                            regions.Add(acode);
                            var codeitem = RegionManager.GetRegionItemByCode(acode);
                            if (codeitem != null)
                            {
                                if (codeitem.arealevel == 0)
                                {
                                    var regionproce = RegionManager.GetCityRegions(acode);
                                    if (regionproce != null && regionproce.Count > 0)
                                    {
                                        foreach (var item in regionproce)
                                        {
                                            regions.Add(item.areacode);
                                        }
                                    }
                                }
                            }
                        }

                        // nallcount counts only the plans that have a concrete region list.
                        nallcount++;
                        foreach (int cal in regions)
                        {
                            if (!regionChose.ContainsKey(cal))
                            {
                                regionChose.Add(cal, 1);
                            }
                            else
                            {
                                regionChose[cal]++;
                            }
                        }
                    }
                }


                // When no plan has a concrete list, every province is offered with all of its
                // cities.
                if (nallcount == 0)
                {
                    foreach (MRegionCodeItem item in RegionManager.AllRegionList)
                    {
                        if (item.arealevel == 0)
                        {
                            int _areacode = item.areacode;
                            if (!regiontockey.ContainsKey(_areacode))
                            {
                                MRegionProvinceItem mRegionProvinceItem = new MRegionProvinceItem()
                                {
                                    ProvinceItem = RegionManager.GetRegionItemByCode(_areacode),
                                    CityItems = new List<MRegionCodeItem>()
                                };
                                regiontockey[_areacode] = mRegionProvinceItem;
                            }
                            // Cities are copied as new items with code, name and parent, and the
                            // Exists check keeps each code to one entry.
                            foreach (MRegionCodeItem citem in RegionManager.GetCityRegions(regiontockey[_areacode].ProvinceItem.areacode))
                            {
                                if (regiontockey[_areacode].CityItems.Exists(obj => obj.areacode == citem.areacode) == false)
                                {

                                    regiontockey[_areacode].CityItems.Add(new MRegionCodeItem { areacode = citem.areacode, areaname = citem.areaname, parentareacode = citem.parentareacode });
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Keeps only the codes seen nallcount times. For example, plan A lists
                    // province 10, which expands to 10, 1001 and 1002, and plan B lists city 1001.
                    // nallcount is 2 and the counts are 10:1, 1001:2 and 1002:1, so only 1001
                    // stays, giving key 10 with the single city 1001.
                    foreach (int acode in regionChose.Keys)
                    {
                        if (regionChose[acode] == nallcount)
                        {
                            MRegionCodeItem codeitem = RegionManager.GetRegionItemByCode(acode);
                            int _areacode = codeitem.areacode;
                            // A city is filed under its parent province, so that the keys stay
                            // province codes.
                            if (codeitem.arealevel == 1)
                            {
                                _areacode = codeitem.parentareacode;
                            }
                            if (!regiontockey.ContainsKey(_areacode))
                            {
                                MRegionProvinceItem mRegionProvinceItem = new MRegionProvinceItem()
                                {
                                    ProvinceItem = RegionManager.GetRegionItemByCode(_areacode),
                                    CityItems = new List<MRegionCodeItem>()
                                };
                                regiontockey[_areacode] = mRegionProvinceItem;
                            }
                            // A province that every plan shares brings in all its cities and skips
                            // the single-city add below.
                            if (codeitem.arealevel == 0)
                            {
                                foreach (MRegionCodeItem citem in RegionManager.GetCityRegions(regiontockey[_areacode].ProvinceItem.areacode))
                                {
                                    if (regiontockey[_areacode].CityItems.Exists(obj => obj.areacode == citem.areacode) == false)
                                    {
                                        regiontockey[_areacode].CityItems.Add(new MRegionCodeItem { areacode = citem.areacode, areaname = citem.areaname, parentareacode = citem.parentareacode });

                                    }
                                }
                                continue;
                            }
                            // A shared city is added once, using RegionManager's own item for that
                            // code.
                            if (regiontockey[_areacode].CityItems.Exists(obj => obj.areacode == acode) == false)
                            {
                                regiontockey[_areacode].CityItems.Add(RegionManager.GetRegionItemByCode(Pro.Common.ObjectExtensions.ToInt(acode)));
                            }

                        }
                    }
                }
                return regiontockey;
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->GetWeighByRefion", ex);
                // On an error, the entries built so far are returned rather than null.
                return regiontockey;
            }
        }
        #endregion

        #region  从配置文件加载 选择的地域
        /// <summary>
        /// 从配置文件加载 选择的地域
        /// </summary>
        /// <param name="_Plans">计划</param>
        /// <returns></returns>
        private Dictionary<long, int> GetPlanChooseProvincesByFilePath(List<MPlan> _Plans)
        {
            try
            {
                Dictionary<long, int> _chooseRegions = new Dictionary<long, int>();

                List<MPlanDefRegion> _planDefinRegions = new List<MPlanDefRegion>();

                // The INI path comes from DefaultRegion for this account; with no path the result
                // is null, and CheckedPlanRegionSetting stores that in dcRegions.
                string sFilePath = DefaultRegion.GetDefRegionPath(dbkey);
                if (string.IsNullOrEmpty(sFilePath))
                {
                    return null;
                }

                IniFileHelper ini = new IniFileHelper(sFilePath);
                List<string> _PlanUUIDLists = new List<string>();
                if (_Plans.Count > 0)
                {
                    foreach (MPlan plan in _Plans)
                    {
                        _PlanUUIDLists.Add(plan.UUID.ToString());
                        // Each plan has an INI section named by its UUID. The city key defaults to
                        // -2, meaning no stored choice, so every passed plan gets an entry.
                        _chooseRegions[plan.UUID] = ini.ReadInteger(plan.UUID.ToString(), Jwsem.MainSDK.Common.GlobalProperty.Global.CITY, -2);
                    }
                }
                // Every section whose name is not one of the passed plans' UUIDs is erased, so
                // whenever such sections exist this call writes to the file and leaves only
                // choices for the current plans.
                StringCollection collection = new StringCollection();
                ini.ReadSections(collection);
                List<string> All_UUID = new List<string>();
                All_UUID = collection.Cast<string>().ToList();
                List<string> Del_UUID = new List<string>();
                Del_UUID = All_UUID.Except(_PlanUUIDLists).ToList();
                if (Del_UUID.Count > 0)
                {
                    foreach (string item in Del_UUID)
                    {
                        ini.EraseSection(item);
                    }
                }
                return _chooseRegions;
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->GetPlanChooseProvincesByFilePath", ex);

                // Null on any error, the same as when there is no path.
                return null;
            }
        }
        #endregion

        #region 推广计划是否设置正确
        /// <summary>
        /// 推广计划是否设置正确
        /// </summary>
        private void CheckedPlanRegionSetting()
        {
            try
            {
                SqlWhere sqlWhere = null;
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // Only plans whose PlanType is 0 or 2 are loaded and checked.
                var listQueryPlanTypes = new List<long>() { 0, 2 };
                sqlWhere = DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.And, JW_Plan.Fields.PlanType,
                            listQueryPlanTypes);
                sqlWheres.Add(sqlWhere);

                List<MPlan> _Plans = BPlan.GetList(dbkey, sqlWheres, null, null);

                dcRegions = GetPlanChooseProvincesByFilePath(_Plans);

                foreach (MPlan item in _Plans)
                {
                    // A missing or unparsable region list counts as [0]. A list of exactly [1] is
                    // replaced by the account's regions, which also become [0] if they don't
                    // parse.
                    List<int> plands = MyJson.Deserialize<List<int>>(item.RegionsBak) ?? new List<int> { 0 };
                    if (plands.Count == 1 && plands[0] == 1)
                    {
                        MAccount mAccount = BAccount.GetByAccountID(dbkey);
                        dChoosedRegions[item.UUID] = MyJson.Deserialize<List<int>>(mAccount.Regions) ?? new List<int> { 0 };
                    }
                    else
                    {
                        dChoosedRegions[item.UUID] = plands;
                    }
                }

                // Checks each stored choice against its plan and stops at the first problem,
                // showing the error label. A problem is a code RegionManager doesn't know, a
                // stored 0 for a plan in dChoosedRegions, or a code whose own value and parent are
                // both outside the plan's list when that list is not [0].
                foreach (long key in dcRegions.Keys)
                {
                    MRegionCodeItem code = RegionManager.GetRegionItemByCode(dcRegions[key]);
                    if (code == null)
                    {
                        RegionSettingsException();
                        return;
                    }
                    // Plans without an entry in dChoosedRegions are only checked for an unknown
                    // code.
                    if (dChoosedRegions.ContainsKey(key))
                    {
                        if (code.areacode == 0)
                        {
                            RegionSettingsException();
                            return;
                        }
                        // For example, stored city 1001 with parent 10 passes for plan lists [10],
                        // [1001] or [0] and fails for [20].
                        if (!dChoosedRegions[key].Contains(code.areacode) && !dChoosedRegions[key].Contains(code.parentareacode))
                        {
                            if (!(dChoosedRegions[key].Count == 1 && dChoosedRegions[key][0] == 0))
                            {
                                RegionSettingsException();
                                return;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->CheckedPlanRegionSetting", ex);

            }

        }
        #endregion

        #region 点击 修改全推广地域 按钮
        /// <summary>
        /// 点击 修改全推广地域 按钮  修改默认显示地域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_SetdetRegion_Click(object sender, RoutedEventArgs e)
        {
            if (dbkey.Key == null)
            {
                return;
            }
            // Opens RankFinishTip modally for the account id parsed from dbkey.Key, centred on the
            // main window; nothing on this window is reloaded afterwards.
            var region = new RankFinishTip(Pro.Common.ObjectExtensions.ToLong(dbkey.Key))
            {
                Owner = System.Windows.Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            region.ShowDialog();

        }
        #endregion

        #region 点击修改 默认显示地域 按钮
        /// <summary>
        /// 点击设置 默认显示地域 按钮 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_SetDefRegion_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dbkey.Key == null)
                {
                    return;
                }
                var region = new DefaultRegion(dbkey)
                {
                    Owner = System.Windows.Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                region.ShowDialog();
                // The defaults are saved whenever the dialog closes: read them again for 所有地域.
                CheckedPlanRegionSetting();
                // The label is set after the reload, so a dialog that closes with ReturnResult
                // true clears any message that CheckedPlanRegionSetting has just written, and
                // false always shows the settings error.
                if (!region.ReturnResult)
                {
                    RegionSettingsException();
                }
                else
                {
                    Label_Error.Content = "";
                }
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->Button_SetDefRegion_Click", ex);
            }
        }
        #endregion

        #region  检测推广方案地域设置不正确 提示

        /// <summary>
        /// 检测推广方案地域设置不正确 提示
        /// </summary>
        private void RegionSettingsException()
        {
            // Only the label changes; the panels and buttons stay enabled.
            Label_Error.Content = "推广方案地域设置不正确！";
        }
        #endregion

        #region 点击后台取词按钮
        /// <summary>
        /// 点击后台取词按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ShowAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // The region text is built by the same province-or-city rule as Button_Show_Click,
                // from the background panel's boxes.
                var region = ComboBox_RegionAll.Text.ToString();
                if (!ComboBox_RegionCityAll.IsEnabled && ComboBox_RegionCityAll.Items.Count > 0)//省
                {
                    region = region + " " + ComboBox_RegionAll.Text.ToString();
                }
                else//市
                {
                    region = region + " " + ComboBox_RegionCityAll.Text.ToString();
                }
                if (string.IsNullOrEmpty(region))
                {
                    return;
                }
                // false makes GetRankInfo take the code from ComboBox_RegionCityAll and skips the
                // per-plan override for 所有地域.
                GetRankInfo(region, false);
            }
            catch (Exception ex)
            {
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->Button_ShowAll_Click", ex);
            }

        }
        #endregion

        #region  检测排名的请求连接
        /// <summary>
        /// 检测排名的请求连接
        /// </summary>
        /// <param name="region">地域</param>
        /// <param name="isPlan">true->推广计划地域</param>
        private void GetRankInfo(string region, bool isPlan)
        {
            try
            {
                // Nothing is built or sent without rank-checking permission.
                if (!Editor.Application.Manager.CheckManager.Permission_LookRank(null, true))
                {
                    return;
                }

                var keyworkdRankList = new List<MKeywordRank>();

                // Host second domains to ignore, stored as JSON in settings; the list is handed to
                // StaticSetManager.Modify with each keyword.
                var listHostSecondDomains = MyJson.Deserialize<List<string>>(Editor.Application.Manager.StaticSetManager.CheckRanktHostIgoreds());

                // Builds one MKeywordRank for each keyword of every entry in dicpair, all of them
                // PC checks.
                foreach (KeyValuePair<long, List<long>> item in dicpair)
                {
                    foreach (MKeyword aitem in BKeyword.GetList(dbkey, item.Value))
                    {
                        // Region is the text from the click handler, and RegionCode is the
                        // selected value of the city box in the panel in use.
                        MKeywordRank baseKeywordRank = new MKeywordRank
                        {
                            DeviceType = EDeviceType.PC,
                            PlanUUID = aitem.PlanUUID,
                            KeywordUuId = aitem.UUID,
                            Region = region,
                            RegionCode = (isPlan ? ComboBox_RegionCity : ComboBox_RegionCityAll).SelectedValue.ToLong(),
                            AccountId = dbkey.Key.ToInt(),
                            Word = aitem.Word,
                            GroupId = aitem.GroupID,
                            VisitUrl = aitem.VisitUrl,
                            DBkey = dbkey,
                            IsSecoundURL = RdBtn_RankSecondUrl.IsChecked.Value
                        };
                        // When 所有地域 is chosen on the plan panel, each keyword takes its plan's own
                        // region text, while RegionCode keeps the city box value.
                        if (ComboBox_Region.SelectedValue != null && ComboBox_Region.Text == "所有地域" && isPlan)
                        {
                            int value = -2;
                            //查找当前计划的 地域选定存储
                            if (dcRegions.TryGetValue(baseKeywordRank.PlanUUID, out value))//获取到一个值与planNumber相匹配的键
                            {
                                MRegionCodeItem code = RegionManager.GetRegionItemByCode(value);
                                if (code != null)
                                {
                                    MRegionCodeItem mRegionCodeItem2 = RegionManager.GetRegionItemByCode(code.parentareacode);
                                    if (mRegionCodeItem2 != null)
                                    {
                                        baseKeywordRank.Region = mRegionCodeItem2.areaname + " " + code.areaname;
                                    }
                                    else
                                    {
                                        baseKeywordRank.Region = code.areaname + " " + code.areaname;
                                    }


                                }
                            }
                            // Without a stored choice, meaning no entry or -2, the first code of
                            // level 1 or 0 in the plan's dChoosedRegions decides. A city gives
                            // "province city", a province with cities gives "province firstCity",
                            // and one without cities gives its name twice. For example, plan
                            // regions [10] with cities 1001 and 1002 give the names of 10 and
                            // 1001.
                            if (!dcRegions.ContainsKey(baseKeywordRank.PlanUUID) || dcRegions[baseKeywordRank.PlanUUID] == -2)
                            {
                                //访问的地域选定
                                foreach (int acode in dChoosedRegions[baseKeywordRank.PlanUUID])
                                {
                                    MRegionCodeItem code = RegionManager.GetRegionItemByCode(acode);
                                    MRegionCodeItem codepro = RegionManager.GetRegionItemByCode(code.parentareacode);
                                    if (code.arealevel == 1)//市
                                    {
                                        baseKeywordRank.Region = codepro.areaname + " " + code.areaname;
                                        break;
                                    }

                                    if (code.arealevel == 0)//直辖市 or 省
                                    {
                                        var regioncodeitems = RegionManager.GetCityRegions(acode);
                                        if (regioncodeitems.Count < 1)
                                        {
                                            baseKeywordRank.Region = code.areaname + " " + code.areaname;
                                            break;
                                        }
                                        else
                                        {
                                            baseKeywordRank.Region = code.areaname + " " + regioncodeitems[0].areaname;
                                            break;
                                        }
                                    }
                                }
                            }
                        }



                        Editor.Application.Manager.StaticSetManager.Modify(baseKeywordRank, listHostSecondDomains);
                        // The host of the keyword's visit URL, taken according to IsSecoundURL, is
                        // added to IdeaUrls once.
                        string hostDomain = UrlAdValidation.GetHostUrl(baseKeywordRank.VisitUrl, baseKeywordRank.IsSecoundURL);
                        if (!string.IsNullOrEmpty(hostDomain) && !baseKeywordRank.IdeaUrls.Contains(hostDomain))
                        {
                            baseKeywordRank.IdeaUrls.Add(hostDomain);
                        }
                        keyworkdRankList.Add(baseKeywordRank);
                    }
                }
                // All ranks are handed over in one batch after every keyword is built, so an
                // exception inside the loop sends none; DialogResult true then reports success to
                // the caller.
                Editor.Application.Manager.CheckRankManager.CheckKeyWordRankPC(keyworkdRankList);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                // Any failure shows a retry message and is logged.
                MessageDialog.Show("抱歉，检测排名出现未知异常，请重试！", "检测排名");
                __Log4NetHelper.GetLogger().Print.Error("EditorShowRank.xaml.cs->GetRankInfo", ex);
            }

        }
        #endregion
    }
}

/*
 * Lets the user pick a province and one of its cities and writes that city back into the plan
 * region object passed in. On load it builds _dicAllRegions, a map from province area code to the
 * province and its cities, taken either from every province or only from the plan's own area
 * codes, and sorts it by code. The province combo is filled from that map, and each province
 * change refills the city combo from the same map. Finish copies the chosen city's code and name
 * into the plan, marks it as a correct region and closes with a true dialog result.
 */
using Editor.BLL.SoloAssistantBLL;
using Editor.Domain.Common;
using Jwsem.shenmaapi.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CheckRankWin
{
    public partial class ReviseDefRegion
    {
        /// <summary>
        /// Edited in place by Button_Finish_Click, so the caller sees the change through its own
        /// reference.
        /// </summary>
        MPlanDefRegion _mDef;
        /// <summary>
        /// Null until Finish runs; then the city that was written into the plan.
        /// </summary>
        public MRegionCodeItem ResultRegion;
        /// <summary>
        /// Keyed by province areacode; each value holds at least one city, with the province itself
        /// standing in when it has no cities.
        /// </summary>
        Dictionary<int, MRegionProvinceItem> _dicAllRegions = new Dictionary<int, MRegionProvinceItem>();
        public ReviseDefRegion(MPlanDefRegion mPlanDef)
        {
            _mDef = mPlanDef;
            // InitializeComponent must run first, since loading binds the named combo boxes and
            // button.
            InitializeComponent();
            override_LoadWin();
        }


        void override_LoadWin()
        {
            // Nothing is set up unless ConstHelper.GetDebug(100800) returns true; the window then
            // opens with empty lists and Finish unhooked.
            if (ConstHelper.GetDebug(100800))
            {
                try
                {
                    ComboBox_Region.SelectedValuePath = "areacode";
                    ComboBox_Region.DisplayMemberPath = "areaname";
                    ComboBox_RegionCity.SelectedValuePath = "areacode";
                    ComboBox_RegionCity.DisplayMemberPath = "areaname";
                    //绑定事件
                    Button_Finish.Click += Button_Finish_Click;
                    // Attached before SelectedIndex is set below, so selecting the first province
                    // fills the city list.
                    ComboBox_Region.SelectionChanged += ComboBox_Region_SelectionChanged;

                    //处理数据
                    override_GetAllRegions();

                    override_BindProvince();

                    ComboBox_Region.SelectedIndex = 0;
                    ComboBox_RegionCity.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    GlobalVar.Print.Error("区域调整窗口初始化错误", ex);
                }
            }
        }

        void override_GetAllRegions()
        {
            // When ConstHelper.GetDebug(100802) returns true, the map stays empty and so do both
            // combos.
            if (ConstHelper.GetDebug(100802))
            {
                return;
            }
            //1002.m3.adt 初始化代码
            try
            {
                // No codes, or a single 0, means no restriction: every province is listed with all
                // its cities.
                if (_mDef.AllareaCodes.Count == 0 || (_mDef.AllareaCodes.Count == 1 && _mDef.AllareaCodes[0] == 0))
                {
                    //时代码范围为空
                    //直接生成
                    foreach (MRegionCodeItem codeItem in RegionManager.AllRegionList)
                    {
                        // The all-regions entry and every item whose arealevel is not 0 are
                        // skipped, so only provinces become keys.
                        if (codeItem == RegionManager.AllRegionItem)
                        {
                            continue;
                        }
                        if (codeItem.arealevel != 0)
                        {
                            continue;
                        }
                        MRegionProvinceItem item = new MRegionProvinceItem();
                        item.ProvinceItem = codeItem;
                        item.CityItems = new List<MRegionCodeItem>();
                        item.CityItems = RegionManager.GetCityRegions(codeItem.areacode).ToList();
                        if (item.CityItems.Count == 0)
                        {
                            item.CityItems.Add(codeItem);
                        }
                        this._dicAllRegions[codeItem.areacode] = item;

                    }
                }
                else
                {
                    foreach (int code in _mDef.AllareaCodes)
                    {
                        MRegionCodeItem codeItem = new MRegionCodeItem();
                        codeItem = RegionManager.GetRegionItemByCode(code);
                        // A city (arealevel 1) is grouped under its parent province: the first
                        // city creates the entry, and later ones are appended unless their code is
                        // already there, so duplicate codes give one entry.
                        if (codeItem.arealevel == 1)
                        {
                            if (!(this._dicAllRegions.ContainsKey(codeItem.parentareacode)))
                            {
                                MRegionProvinceItem item = new MRegionProvinceItem();
                                //省份
                                item.ProvinceItem = RegionManager.GetRegionItemByCode(codeItem.parentareacode);
                                //城市
                                item.CityItems = new List<MRegionCodeItem>();
                                item.CityItems.Add(codeItem);

                                this._dicAllRegions[codeItem.parentareacode] = item;

                            }
                            else if (!this._dicAllRegions[codeItem.parentareacode].CityItems.Exists(c => c.areacode == codeItem.areacode))
                            {
                                //追加城市
                                this._dicAllRegions[codeItem.parentareacode].CityItems.Add(codeItem);
                            }
                        }
                        // A province code replaces any entry built so far with its full city list.
                        // For example, codes [city A, province P] give P with only A, then P with
                        // all cities; in the order [P, A], A is already listed and is not added
                        // twice. Codes of other levels are ignored.
                        if (codeItem.arealevel == 0)
                        {
                            MRegionProvinceItem item = new MRegionProvinceItem();
                            //省份
                            item.ProvinceItem = codeItem;
                            //城市
                            item.CityItems = RegionManager.GetCityRegions(item.ProvinceItem.areacode).ToList();
                            if (item.CityItems.Count == 0)
                            {
                                //无下级城市,当自身添加
                                item.CityItems.Add(codeItem);
                            }
                            this._dicAllRegions[codeItem.areacode] = item;
                        }

                    }
                }
                //排序

                var ListDic = _dicAllRegions.OrderBy(objDic => objDic.Key);

                this._dicAllRegions = new Dictionary<int, MRegionProvinceItem>();
                //赋值
                foreach (var itemDic in ListDic)
                {
                    this._dicAllRegions[itemDic.Key] = itemDic.Value;
                }

            }
            catch (Exception ex)
            {
                // An exception leaves the map only partly filled and unsorted.
                GlobalVar.Print.Error(ex);
            }
        }


        void override_BindProvince()
        {
            try
            {
                List<MRegionCodeItem> tmpList = new List<MRegionCodeItem>();
                foreach (MRegionProvinceItem provitem in _dicAllRegions.Values)
                {
                    tmpList.Add(provitem.ProvinceItem);
                }
                ComboBox_Region.ItemsSource = tmpList;
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error("绑定省份数据错误", ex);
            }
        }

        void ComboBox_Region_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A cleared selection yields null and is ignored, leaving the previous city list
                // in place.
                MRegionCodeItem codeItem = ComboBox_Region.SelectedItem as MRegionCodeItem;
                if (codeItem == null)
                {
                    return;
                }
                //切换城市
                ComboBox_RegionCity.ItemsSource = _dicAllRegions[codeItem.areacode].CityItems;
                ComboBox_RegionCity.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error("绑定省份数据错误", ex);
            }
        }

        void Button_Finish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The plan is changed in place before the dialog closes; if no city is selected
                // the error is only logged and the dialog stays open. Only cities inside the
                // plan's targeting are offered, so the choice is a correct region.
                ResultRegion = ComboBox_RegionCity.SelectedItem as MRegionCodeItem;
                //返回值
                _mDef.AreaCode = ResultRegion.areacode;
                _mDef.AreaName = ResultRegion.areaname;
                _mDef.IsCorrectRegion = true;
                // Setting DialogResult closes a window opened with ShowDialog; on a window not
                // shown as a dialog, WPF throws, and the catch logs it after the plan has already
                // been changed.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                GlobalVar.Print.Error("选择地区错误", ex);
            }
        }
    }
}

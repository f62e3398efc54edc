/*
 * A popup window that keeps one default search area for each plan of type 0 or 2, in an INI file
 * per user and key, with one section per plan UUID. The constructor runs InitEvent, which attaches
 * the handlers and loads the plans. If the file is absent, InitEvent writes default areas to it,
 * then reads the file back into grid rows. Reading also checks each stored area against the plan's
 * targeted regions and erases sections of plans that get no row. Saving or closing writes the rows
 * back and sets ReturnResult to whether every row passed that check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.BLL;
using Editor.Domain.Common;
using Pro.Common;
using Editor.BLL.EditorDB;

using Pro.ExControls.Windows;
using Pro.Common.FileHelper;
using System.Collections.ObjectModel;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using System.Collections.Specialized;
using System.IO;
using Jwsem.MainSDK.Common;

namespace Editor.Application.CheckRankWin
{
    /// <summary>
    /// 地区排名
    /// </summary>
    public partial class DefaultRegion : PopupWindow
    {
        /// <summary>
        /// 是否点击保存按钮，让窗体返回条件数据
        /// </summary>
        public bool ReturnResult = false;

        /// <summary>
        /// 数据访问层
        /// </summary>
        private DBKey _dBKey;

        private Domain.Common.MPlanDefRegion _currentDefRegions = new MPlanDefRegion();

        /// <summary>
        /// Rows shown in the grid, one per plan whose RegionsBak deserializes. BindData sets them,
        /// and both the Save and Closed handlers write them back to the file. The field is null
        /// when reading failed.
        /// </summary>
        private ObservableCollection<MPlanDefRegion> _DefRegions;

        /// <summary>
        /// Plans of type 0 or 2, or null when the query threw. InitIniFile and GetPlansRegion each
        /// build one row per entry.
        /// </summary>
        private List<Domain.EditorDB.MPlan> _lPlans;

        /// <summary>
        /// The key is stored before InitEvent runs, because the plan query and the file path both
        /// depend on it.
        /// </summary>
        public DefaultRegion(DBKey dBKey)
        {
            InitializeComponent();
            //初始化数据
            _dBKey = dBKey;
            this.InitEvent();
        }

        /// <summary>
        /// Order matters here. Plans are loaded first because creating the file and building rows
        /// both iterate them. The file is only created when it is absent, so saved choices are
        /// kept, and BindData then reads it back. If the plan query failed, the handlers stay
        /// attached but the grid gets no rows.
        /// </summary>
        private void InitEvent()
        {
            try
            {
                this.Button_Save.Click += new RoutedEventHandler(Button_Save_Click);
                this.Button_Cancel.Click += new RoutedEventHandler(Button_Cancel_Click);
                this.Closed += new EventHandler(OnForm_Closed);
                _lPlans = this.InitPlanList();
                if (_lPlans == null)
                {
                    return;
                }
                string defRegionsPath = GetDefRegionPath(_dBKey);
                if (defRegionsPath != string.Empty && !File.Exists(defRegionsPath))
                {
                    InitIniFile();
                }
                this.BindData();
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("BIni初始化函数异常！", ex);
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void BindData()
        {
            try
            {
                // GetPlansRegion returns null on any failure, and the grid is then left without
                // items.
                _DefRegions = this.GetPlansRegion();
                this.DataGrid_Plan.ItemsSource = _DefRegions;

            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("绑定错误", ex);
            }
        }

        private List<Domain.EditorDB.MPlan> InitPlanList()
        {
            try
            {
                // Builds a single AND condition, "plan type is in {0, 2}", and passes no further
                // options to BPlan.GetList. Errors are logged and give null, which makes InitEvent
                // stop before touching the file.
                List<Domain.SQL.Model.SqlWhere> lSqlWhere = new List<Domain.SQL.Model.SqlWhere>();

                List<long> planType = new List<long> { 0, 2 };

                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Plan.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.AND, Domain.EditorDB.JW_Plan._.type, planType);
                lSqlWhere.Add(sqlWhere);

                List<Editor.Domain.EditorDB.MPlan> lPlanList = Editor.BLL.EditorDB.BPlan.GetList(_dBKey, lSqlWhere, null, null);

                return lPlanList;
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("错误", ex);
                return null;
            }
        }

        private void dataGrid1_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button opens the row it stands in, whether or not that row is selected.
                MPlanDefRegion selectedItem = ((FrameworkElement)sender).DataContext as MPlanDefRegion;

                if (selectedItem == null)
                {
                    return;
                }
                // The row object itself is handed to the modal dialog, which is owned by and
                // centred on the main window. Nothing is written after the dialog closes; writing
                // happens only on Save or Close.
                ReviseDefRegion win = new ReviseDefRegion(selectedItem);
                win.Owner = System.Windows.Application.Current.MainWindow;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                win.ShowDialog();

            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("打开日更新弹窗错误！", ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("取消错误", ex);
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ReturnResult = true;
                // A failed write only shows a prompt. ReturnResult is still computed and the
                // window still closes.
                bool b = SaveRegionsIni(this._DefRegions);
                if (!b)
                {
                    MessageDialog.Show("请先选择省和地市！", "提示");
                }

                // ReturnResult ends true only when no row has IsCorrectRegion false. For example,
                // three rows with one unmatched give a count of 1, so the result is false.
                int rescout = _DefRegions.Where(p => p.IsCorrectRegion == false).Count();
                if (rescout > 0)
                {
                    ReturnResult = false;
                }
                else
                {
                    ReturnResult = true;
                }
                // Close raises Closed, so OnForm_Closed writes the file and recomputes
                // ReturnResult a second time.
                this.Close();
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("保存防重规则错误", ex);
            }
        }

        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        private void OnForm_Closed(object sender, EventArgs e)
        {
            try
            {
                // This handler runs on every close, including Cancel, so the rows are written
                // whichever way the window is left. It repeats the write and the ReturnResult rule
                // used by Save.
                this.ReturnResult = true;
                bool b = SaveRegionsIni(this._DefRegions);
                if (!b)
                {
                    MessageDialog.Show("请先选择省和地市！", "提示");

                }

                int rescout = _DefRegions.Where(p => p.IsCorrectRegion == false).Count();
                if (rescout > 0)
                {
                    ReturnResult = false;
                }
                else
                {
                    ReturnResult = true;
                }

            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("关闭事件错误", ex);
            }
        }

        /// <summary>
        /// 获取默认搜索地区的文件路径
        /// </summary>
        /// <param name="_dBKey"></param>
        /// <returns></returns>
        public static string GetDefRegionPath(DBKey _dBKey)
        {
            try
            {
                // Example: with cache folder C, user index U, ranking folder R and key K, the
                // result is base\C\U\R\DefRegions\K followed by the CORRECT_REGION suffix. Without
                // a user index, the U level is dropped. Errors are logged and give null.
                string cFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalProperty.Global.BCacheDirName);
                //文件路径需要拼接当前AccountID、guid用户名、filename.ini
                cFilePath = Path.Combine(cFilePath, string.Empty);
                if (!string.IsNullOrEmpty(Domain.Common.DBKey.UserIndex))
                {
                    cFilePath = Path.Combine(cFilePath, Domain.Common.DBKey.UserIndex);
                }

                cFilePath = Path.Combine(cFilePath, GlobalProperty.Global.BCheckRankingPath + "\\DefRegions\\");
                cFilePath = Path.Combine(cFilePath, _dBKey.Key + GlobalProperty.Global.CORRECT_REGION);
                return cFilePath;
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("获取文件路径失败!", ex);
                return null;
            }
        }

        /// <summary>
        /// 保存默认地区到文件
        /// </summary>
        /// <param name="defRegions"></param>
        /// <returns></returns>
        private bool SaveRegionsIni(ObservableCollection<MPlanDefRegion> defRegions)
        {
            try
            {
                string defRegionsPath = string.Empty;

                defRegionsPath = GetDefRegionPath(_dBKey);
                //如果获取文件路径失败，则不写文件
                if (string.IsNullOrEmpty(defRegionsPath)) return false;
                IniFileHelper iniFile = new IniFileHelper(defRegionsPath);

                // Each row becomes a section named by its plan UUID, with CITY holding the integer
                // area code and CITYNAME the name. Sections not in the collection are left
                // untouched; pruning happens only in GetPlansRegion. False comes from an empty
                // path or any exception, including a null collection.
                foreach (MPlanDefRegion item in defRegions)
                {
                    iniFile.WriteInteger(item.PlanUUID.ToString(), GlobalProperty.Global.CITY, item.AreaCode.ToInt());
                    iniFile.WriteString(item.PlanUUID.ToString(), GlobalProperty.Global.CITYNAME, item.AreaName);
                }
                return true;
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("写默认地区文件出错!", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取文件中保存的计划搜索默认
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<MPlanDefRegion> GetPlansRegion()
        {
            try
            {
                ObservableCollection<MPlanDefRegion> defRegions = new ObservableCollection<MPlanDefRegion>();

                string defRegionsPath = GetDefRegionPath(_dBKey);
                //如果获取文件路径失败，则不读文件
                if (string.IsNullOrEmpty(defRegionsPath)) return null;
                //获取计划
                if (_lPlans == null)
                {
                    return null;
                }
                IniFileHelper iniFile = new IniFileHelper(defRegionsPath);


                List<string> exisePlanUUIDs = new List<string>();
                if (_lPlans.Count > 0)
                {
                    foreach (var item in _lPlans)
                    {
                        MPlanDefRegion defRegion = new MPlanDefRegion();
                        defRegion.PlanName = ((Editor.Domain.EditorDB.JW_Plan)item).Name;
                        defRegion.PlanUUID = ((Editor.Domain.EditorDB.JW_Plan)item).UUID;
                        // A missing section or key gives area code -2 and an empty name.
                        defRegion.AreaCode = iniFile.ReadInteger(((Editor.Domain.EditorDB.JW_Plan)item).UUID.ToString(), GlobalProperty.Global.CITY, -2);
                        defRegion.AreaName = iniFile.ReadString(((Editor.Domain.EditorDB.JW_Plan)item).UUID.ToString(), GlobalProperty.Global.CITYNAME, string.Empty);
                        // A plan whose RegionsBak does not deserialize is left out of both the
                        // rows and the kept-UUID list, so its section is erased below.
                        var regionCodes = MyJson.Deserialize<List<int>>(((Editor.Domain.EditorDB.JW_Plan)item).RegionsBak);



                        if (regionCodes != null)
                        {
                            // A list of exactly [1] is replaced by the Regions list of the account
                            // record.
                            if (regionCodes.Count == 1 && regionCodes[0] == 1)
                            {
                                regionCodes = MyJson.Deserialize<List<int>>(((Editor.Domain.EditorDB.JW_Account)BAccount.GetByAccountID(_dBKey)).Regions);
                            }
                            defRegion.AllareaCodes = regionCodes;

                            //全国
                            if (defRegion.AllareaCodes.Count == 1 && defRegion.AllareaCodes[0] == 0)
                            {
                                // Only an exact [0] list accepts any stored area.
                                defRegion.IsCorrectRegion = true;
                            }
                            else
                            {
                                // Otherwise the stored area passes when its own code or its
                                // parent's code is in the plan's list. For example, the list [5,
                                // 7] accepts 5 directly and accepts 12 if region 12's parent is 7,
                                // while 9 with parent 3 fails. IsCorrectRegion is only ever set to
                                // true here.
                                var regionItem = Jwsem.shenmaapi.Common.RegionManager.GetRegionItemByCode(defRegion.AreaCode);
                                if (defRegion.AllareaCodes.Contains(defRegion.AreaCode.ToInt()) || (regionItem != null && defRegion.AllareaCodes.Contains(regionItem.parentareacode.ToInt())))
                                {
                                    defRegion.IsCorrectRegion = true;
                                }
                            }

                            exisePlanUUIDs.Add(((Editor.Domain.EditorDB.JW_Plan)item).UUID.ToString());
                            defRegions.Add(defRegion);
                        }
                    }
                }


                //查询所有的节点名称，并筛选出已存在的存储计划节点
                StringCollection nameList = new StringCollection();
                // Section names are compared with the kept UUID strings by exact string equality.
                // Plans that are gone, are not of type 0 or 2, or have RegionsBak that does not
                // deserialize lose their saved area. With no plans at all, every section is
                // erased.
                iniFile.ReadSections(nameList);
                List<string> nosuchlist = Enumerable.ToList(nameList.Cast<string>());
                List<string> difflist = new List<string>();
                difflist = Enumerable.ToList(nosuchlist.Except(exisePlanUUIDs));
                if (difflist.Count > 0)
                {
                    foreach (var item in difflist)
                    {
                        //在文档中清除移除的计划
                        iniFile.EraseSection(item);
                    }
                }


                return defRegions;
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("读取文件中的防重计划查重情报失败", ex);
                return null;
            }
        }


        /// <summary>
        /// 初始化文件
        /// </summary>
        private void InitIniFile()
        {
            try
            {
                // Builds a default row for every plan and writes them all at once. InitEvent calls
                // this only when the file is absent.
                ObservableCollection<MPlanDefRegion> defRegions = new ObservableCollection<MPlanDefRegion>();
                foreach (var item in _lPlans)
                {
                    MPlanDefRegion defRegion = new MPlanDefRegion();
                    defRegion.PlanUUID = ((Editor.Domain.EditorDB.JW_Plan)item).UUID;
                    defRegion.PlanName = ((Editor.Domain.EditorDB.JW_Plan)item).Name;

                    // A plan with empty RegionsBak gets an empty list, as in GetPlansRegion.
                    var regionCodes = MyJson.Deserialize<List<int>>(((Editor.Domain.EditorDB.JW_Plan)item).RegionsBak) ?? new List<int>();
                    // As in GetPlansRegion, [1] is replaced by the account's Regions. Here a null
                    // account list falls back to [0].
                    if (regionCodes.Count == 1 && regionCodes[0] == 1)
                    {
                        regionCodes = MyJson.Deserialize<List<int>>(((Editor.Domain.EditorDB.JW_Account)BAccount.GetByAccountID(_dBKey)).Regions);
                        if (regionCodes == null)
                        {
                            regionCodes = new List<int>();
                            regionCodes.Add(0);
                        }
                    }


                    // An empty or [0] list takes the first entry of RegionManager.GetRegions().
                    // Otherwise the plan's first code is used, so [7, 5] gives 7.
                    if (regionCodes.Count == 0 || (regionCodes.Count == 1 && regionCodes[0] == 0))
                    {
                        defRegion.AreaCode = Jwsem.shenmaapi.Common.RegionManager.GetRegions()[0];
                    }
                    else
                    {
                        defRegion.AreaCode = regionCodes[0];
                    }



                    //非地市及以下地区则改为相应的地市
                    var item2 = Jwsem.shenmaapi.Common.RegionManager.GetRegionItemByCode(defRegion.AreaCode);

                    //点击了生成默认地区时选择了非市级地区, 则自动切换到对应市级地区
                    if (item2 != null && item2.arealevel == 0)
                    {
                        // For a level-0 area, the first city returned under it becomes the
                        // default. For example, code 7 with cities [71, 72] gives 71 and its name.
                        // With no cities, the code falls through and keeps the level-0 area.
                        var cityItem = Jwsem.shenmaapi.Common.RegionManager.GetCityRegions(item2.areacode);
                        if (cityItem != null && cityItem.Count > 0)
                        {
                            defRegion.AreaName = cityItem[0].areaname;
                            defRegion.AreaCode = cityItem[0].areacode;

                            defRegions.Add(defRegion);
                            continue;
                        }
                    }

                    // A known area takes the code and name from the region lookup. An unknown code
                    // keeps its value and gets no name.
                    if (item2 != null)
                    {
                        defRegion.AreaCode = item2.areacode;
                        defRegion.AreaName = item2.areaname;
                    }

                    defRegions.Add(defRegion);
                }
                // The write result is not checked. If no file was created, InitEvent finds it
                // absent on the next open and builds the defaults again.
                SaveRegionsIni(defRegions);
            }
            catch (Exception ex)
            {
                EditorApp.My.Print.Error("初始化文件异常！", ex);
            }
        }
    }
}

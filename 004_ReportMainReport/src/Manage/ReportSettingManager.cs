// The report program's per-user settings (frequently used accounts, account remarks): a JSON file in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using Pro.Common;
using Report.Bll.ReportDB;
using Report.Model.Setting;

namespace Report.MainReport.Manage
{
    public static class ReportSettingManager
    {
        public class ReportSetting
        {
            public List<long> IsCommon = new List<long>();
            public List<RemarkSetting> Remarks = new List<RemarkSetting>();
        }

        public static string SettingFile => Path.Combine(ReportDbCon.DataFolder, "ReportSetting.json");

        /// <summary>The saved settings; empty when there is no file or it cannot be read.</summary>
        public static ReportSetting Load()
        {
            string file = SettingFile;
            ReportSetting setting = File.Exists(file) ? MyJson.Deserialize<ReportSetting>(File.ReadAllText(file)) : null;
            return setting ?? new ReportSetting();
        }

        public static List<long> LoadIsCommonSetting()
        {
            return Load().IsCommon ?? new List<long>();
        }

        public static List<RemarkSetting> LoadRemarkSetting()
        {
            return Load().Remarks ?? new List<RemarkSetting>();
        }
    }
}

// The report program's hotkeys: a JSON file of command name to key, in the data folder unless a path is given.
using System.Collections.Generic;
using System.IO;
using Pro.Common;
using Report.Bll.ReportDB;

namespace Report.MainReport.Manage
{
    public static class HotkeyManager
    {
        public static Dictionary<string, string> Hotkeys = new Dictionary<string, string>();

        /// <summary>Loads the hotkeys; none when the file is missing.</summary>
        public static Dictionary<string, string> LoadConfig(string aPath)
        {
            string file = string.IsNullOrEmpty(aPath) ? Path.Combine(ReportDbCon.DataFolder, "Hotkey.json") : aPath;
            Hotkeys = (File.Exists(file) ? MyJson.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : null) ?? new Dictionary<string, string>();
            return Hotkeys;
        }
    }
}

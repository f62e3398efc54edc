/*
 * Persists two groups of settings, upload batch sizes and editor switches, as one indented JSON
 * file and copies them into the running configuration. Each save reads the whole file, replaces
 * only its own section and writes it back, so saving one group keeps the other. Load, called at
 * start, applies only the sections present in the file. The path is worked out from Folder on
 * every use, so Folder must be set before any call.
 */
using System;
using System.IO;
using Editor.Domain.Config;
using Newtonsoft.Json;
using Pro.Common;

namespace Editor.Domain.Setting
{
    /// <summary>Upload batch sizes (defaults as the settings page's 恢复默认).</summary>
    public class UploadSetting
    {
        /// <summary>
        /// These are plain defaults; Load replaces the whole OnlineConfig.Upload object with a
        /// saved one, not single counts.
        /// </summary>
        public int APICount { get; set; } = 50;
        public int PlanAddCount { get; set; } = 10;
        public int PlanUpdateCount { get; set; } = 1000;
        public int PlanDeleteCount { get; set; } = 1000;
        public int GroupAddCount { get; set; } = 10;
        public int GroupUpdateCount { get; set; } = 5000;
        public int GroupDeleteCount { get; set; } = 5000;
        public int KeywordAddCount { get; set; } = 3000;
        public int KeywordUpdateCount { get; set; } = 3000;
        public int KeywordDeleteCount { get; set; } = 3000;
        public int IdeaAddCount { get; set; } = 10000;
        public int IdeaUpdateCount { get; set; } = 3000;
        public int IdeaDeleteCount { get; set; } = 3000;
        public int TemplateAddCount { get; set; } = 10;
        public int TemplateUpdateCount { get; set; } = 100;
        public int TemplateDeleteCount { get; set; } = 100;
    }

    /// <summary>The saved editor switches.</summary>
    public class EditorConfigSetting
    {
        public int IgnoreValidate { get; set; }
        /// <summary>
        /// Defaults to 10 when nothing is saved; Load copies it to EditorConfig.ChosedAccountCount.
        /// </summary>
        public int ChosedAccount { get; set; } = 10;
    }

    /// <summary>
    /// Keeps the settings page's values in EditorSetting.json in the data folder (the program sets
    /// Folder to the database folder) and puts them back in OnlineConfig/EditorConfig at start.
    /// </summary>
    public static class EditorSettingManager
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Data");

        class SettingFile
        {
            /// <summary>
            /// Stays null when that section was never saved, and Load then leaves the current
            /// configuration as it is.
            /// </summary>
            public UploadSetting Upload;
            public EditorConfigSetting Editor;
        }

        static string FilePath { get { return Path.Combine(Folder, "EditorSetting.json"); } }

        public static void SaveUploadSetting(UploadSetting aSetting)
        {
            SettingFile file = Read();
            file.Upload = aSetting;
            Write(file);
        }

        public static void SaveEditorConfigSetting(EditorConfigSetting aSetting)
        {
            SettingFile file = Read();
            file.Editor = aSetting;
            Write(file);
        }

        /// <summary>Reads the saved settings into OnlineConfig and EditorConfig; nothing saved keeps the defaults.</summary>
        public static void Load()
        {
            SettingFile file = Read();
            if (file.Upload != null) OnlineConfig.Upload = file.Upload;
            if (file.Editor != null)
            {
                // Both flags take the one saved value, so turning validation off also turns the
                // repeat check off.
                EditorConfig.IgnoreRepeatCheck = EditorConfig.IgnoreValidate = file.Editor.IgnoreValidate;
                EditorConfig.ChosedAccountCount = file.Editor.ChosedAccount;
            }
        }

        static SettingFile Read()
        {
            // A missing file, or content that deserializes to null, gives an empty SettingFile
            // with both sections null.
            return (File.Exists(FilePath) ? MyJson.Deserialize<SettingFile>(File.ReadAllText(FilePath)) : null) ?? new SettingFile();
        }

        static void Write(SettingFile aFile)
        {
            // Creates the folder on the first save; when the folder already exists the call
            // changes nothing.
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(aFile, Formatting.Indented));
        }
    }
}

using System.Windows;
using Editor.DalSQLite;
using Editor.Domain.Setting;

namespace Editor.Application
{
    /// <summary>Start: the saved settings are read from the data folder, then EditorMainWindow opens (StartupUri).</summary>
    public partial class App : System.Windows.Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            EditorSettingManager.Folder = SqliteDal.DataFolder;
            EditorSettingManager.Load();
            base.OnStartup(e);
        }
    }
}

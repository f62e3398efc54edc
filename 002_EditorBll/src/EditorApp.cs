using Pro.Common;

namespace Editor.BLL
{
    /// <summary>Logger name used by the region windows: the one logger.</summary>
    public class EditorApp
    {
        public static readonly EditorApp My = new EditorApp();

        public LogPrinter Print { get { return LogPrinter.Default; } }
    }
}

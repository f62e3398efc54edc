/*
 * Routes the logger entry points used across this layer to the program's single
 * LogPrinter.Default. LoggerManager is a singleton whose Print property returns that printer.
 * LogManager and AppManager forward to the singleton, and XLogSys returns the printer directly, so
 * every path writes to the same output.
 */
using Pro.Common;

namespace Editor.BLL.Log
{
    /// <summary>Logger names used in this layer, all over the one program logger.</summary>
    public class LoggerManager
    {
        /// <summary>
        /// Created once at type initialisation; Instance always returns this object.
        /// </summary>
        private static readonly LoggerManager My = new LoggerManager();

        public static LoggerManager Instance()
        {
            return My;
        }

        public LogPrinter Print
        {
            get { return LogPrinter.Default; }
        }
    }
}

namespace Editor.BLL
{
    public static class LogManager
    {
        public static Log.LoggerManager Instance()
        {
            return Log.LoggerManager.Instance();
        }
    }

    public static class XLogSys
    {
        public static LogPrinter Print
        {
            get { return LogPrinter.Default; }
        }
    }
}

namespace Editor.Bll
{
    public static class AppManager
    {
        public static BLL.Log.LoggerManager CurrentLogger
        {
            get { return BLL.Log.LoggerManager.Instance(); }
        }
    }
}

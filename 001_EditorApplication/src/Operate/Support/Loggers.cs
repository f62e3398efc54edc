/*
 * Several names lead to the same logger: PrintHolder, LogHelper, MyLogger, DataProvider and
 * LogPrintCacheUtms all return LogPrinter.Default, either directly or through the shared
 * PrintHolder.Default. Code that uses any of these names therefore logs through one printer, and
 * nothing here creates a second one.
 */
using Pro.Common;

namespace Editor.Application
{
    /// <summary>Gives the one logger as <c>.Print</c>; the logger names of the add windows hand it out.</summary>
    public sealed class PrintHolder
    {
        public static readonly PrintHolder Default = new PrintHolder();

        public LogPrinter Print { get { return LogPrinter.Default; } }
    }

    public static class LogHelper
    {
        public static LogPrinter Print { get { return LogPrinter.Default; } }

        public static PrintHolder GetLogger()
        {
            return PrintHolder.Default;
        }
    }

    public static class MyLogger
    {
        public static LogPrinter Print { get { return LogPrinter.Default; } }
    }

    public static class DataProvider
    {
        public static readonly PrintHolder Default = PrintHolder.Default;
    }
}

namespace Editor.Runtime.Common
{
    public static class LogPrintCacheUtms
    {
        public static Editor.Application.PrintHolder GetPrint()
        {
            return Editor.Application.PrintHolder.Default;
        }
    }
}

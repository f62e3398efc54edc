using System;
using Pro.Common;

namespace Editor.Application.Log
{
    /// <summary>Logger name <c>Log.Print</c> used inside Editor.Application.*: the one logger.</summary>
    public static class Print
    {
        public static void Error(string aMessage, Exception ex)
        {
            LogPrinter.Default.Error(aMessage, ex);
        }
    }

    /// <summary>Logger name used by the rank window: the one logger.</summary>
    public static class __Log4NetHelper
    {
        public static Editor.Application.PrintHolder GetLogger()
        {
            return Editor.Application.PrintHolder.Default;
        }
    }
}

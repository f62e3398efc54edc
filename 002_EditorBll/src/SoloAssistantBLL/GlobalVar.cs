using System.Collections.Generic;
using Pro.Common;

namespace Editor.BLL.SoloAssistantBLL
{
    /// <summary>Logger name used by the center views: the one logger.</summary>
    public static class GlobalVar
    {
        public static LogPrinter Print { get { return LogPrinter.Default; } }
    }

    /// <summary>The numbered switches the views read; a code not in the table is off.</summary>
    public static class ConstHelper
    {
        static readonly Dictionary<int, bool> debugs = new Dictionary<int, bool>
        {
            { 100674, true },   // account view loads and clears
            { 100800, true },   // region dialog initialises
            { 100802, false },  // region dialog skips loading its regions when on
        };

        public static bool GetDebug(int aCode)
        {
            bool on;
            return debugs.TryGetValue(aCode, out on) && on;
        }
    }
}

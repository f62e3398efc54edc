using Pro.Common;

namespace Editor.Domain
{
    /// <summary>Logger name used by the main-window parts: the one logger.</summary>
    public class IOC
    {
        public static readonly IOC Default = new IOC();

        public LogPrinter Print { get { return LogPrinter.Default; } }
    }
}

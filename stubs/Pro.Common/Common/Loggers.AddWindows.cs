// Stands in for the maker's logger accessors named by the editor's add windows (Pro.Common.LogService,
// Pro.Log4Net.MainSdk, Disk.Common.PubLogger): each gives the one logger.
namespace Pro.Common
{
    public class LogService
    {
        public static readonly LogService Instance = new LogService();

        public LogPrinter Print { get { return LogPrinter.Default; } }
    }
}

namespace Pro.Log4Net
{
    public class MainSdk
    {
        public static readonly MainSdk Instance = new MainSdk();

        public Pro.Common.LogPrinter Print { get { return Pro.Common.LogPrinter.Default; } }
    }
}

namespace Disk.Common
{
    public class PubLogger
    {
        private static readonly PubLogger My = new PubLogger();

        public static PubLogger GetInstance()
        {
            return My;
        }

        public Pro.Common.LogPrinter Print { get { return Pro.Common.LogPrinter.Default; } }
    }
}

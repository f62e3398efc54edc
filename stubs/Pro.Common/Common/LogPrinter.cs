// The one logger behind every logger name the programs use (log4net, writing a log file beside the program).
using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Pro.Common
{
    public partial class LogPrinter
    {
        public static readonly LogPrinter Default = new LogPrinter();

        private readonly ILog log;

        private LogPrinter()
        {
            var repository = LogManager.GetRepository(Assembly.GetEntryAssembly() ?? typeof(LogPrinter).Assembly);
            var layout = new PatternLayout("%date [%thread] %-5level %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = Path.Combine(AppContext.BaseDirectory, "log", "program.log"),
                AppendToFile = true,
                Layout = layout,
                LockingModel = new FileAppender.MinimalLock()
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(repository, appender);
            log = LogManager.GetLogger(repository.Name, "Program");
        }

        public void Error(Exception ex)
        {
            log.Error(ex?.Message, ex);
        }

        public void Error(string message)
        {
            log.Error(message);
        }

        public void Info(string message)
        {
            log.Info(message);
        }
    }
}

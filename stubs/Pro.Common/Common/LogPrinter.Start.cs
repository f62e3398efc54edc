// The one logger (see LogPrinter.cs): the message-and-exception and time-log calls of the editor's start.
using System;

namespace Pro.Common
{
    public partial class LogPrinter
    {
        public void Error(string message, Exception ex)
        {
            log.Error(message, ex);
        }

        public void RegisterTimeLog(string message)
        {
            log.Debug(message);
        }
    }
}

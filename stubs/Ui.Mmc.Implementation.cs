// Stand-in for the maker's Ui.Mmc.Implementation (not available here): plain.
using System;
using Enterprise.Logging;

namespace Ui.Mmc.Implementation
{
    public class MmcVerboseLogger : global::ExchangeWebServicesMailSender.IVerboseLogger
    {
        public MmcVerboseLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }

        public object LoggerSubset { get; set; }
    }
}

namespace Ui.Mmc.Implementation
{
    public class MmcLogger
    {
        public MmcLogger(Func<IDisposableLogger> loggerPrototype, object v)
        {
        }

        public object Subset { get; set; }
    }
}

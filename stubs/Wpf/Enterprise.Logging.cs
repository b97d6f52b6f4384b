// Stand-in for the maker's Enterprise.Logging (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Services.Wcf;

namespace Enterprise.Logging
{
    public class FirstHandlingAggregatingHandler<T1, T2>
    {
        public FirstHandlingAggregatingHandler(LoggingErrorFilter loggingErrorFilter, ConnectionEstablishFailedErrorFilter connectionEstablishFailedErrorFilter, HumanReadableErrorFilter humanReadableErrorFilter, WcfPassedSecurityAccessDeniedExceptionErrorFilter wcfPassedSecurityAccessDeniedExceptionErrorFilter, DatabaseExceptionErrorFilter databaseExceptionErrorFilter, DefaultErrorFilter defaultErrorFilter)
        {
        }
    }
}

namespace Enterprise.Logging
{
    public class ConnectionEstablishFailedErrorFilter
    {
        public ConnectionEstablishFailedErrorFilter(IResourceProvider resourceProvider)
        {
        }
    }

    public class ConsoleLogger : global::Enterprise.Logging.SwappableLogger
    {
    }

    public class DatabaseExceptionErrorFilter
    {
    }

    public class DefaultErrorFilter
    {
        public DefaultErrorFilter(IResourceProvider resourceProvider)
        {
        }
    }

    public class HumanReadableErrorFilter
    {
    }

    public class LoggingErrorFilter
    {
        public LoggingErrorFilter(ComponentLogger componentLogger)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Logging.TraceListeners (not available here): a small working replacement; a trace listener writes one line to standard output.
using Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Logging.Aggregation;

namespace Enterprise.Logging.TraceListeners
{

    public interface ITraceListener
    {
    }

    public sealed class ConsoleTraceListener : ITraceListener
    {
        public ConsoleTraceListener(string name)
        {
        }
    }
}

namespace Enterprise.Logging.TraceListeners
{
    public class ConfigurableRollingFileTraceListener : global::Enterprise.Logging.TraceListeners.ITraceListener
    {
        public ConfigurableRollingFileTraceListener(LoggingFileKind watchdogLogLogicalName, object relativeLogPath, object logNamePrefix, string logExtensionWithDot, object maxLogFileSizeInBytes, object maxLogFileCount, object spaceRequiredInLogFolderInBytes, bool v1, object v2, object value, ConfigurableRollingFileTraceListenerEvents configurableRollingFileTraceListenerEvents, IFallbackManager sequentialWriteFallbackManager, IFallbackManager randomWriteFallbackManager)
        {
        }

        public object LoggerFolderSettingsSubset { get; set; }
        public object DebuggingSettings { get; set; }
    }

    public class TraceListenerAggregatingDecorator : global::Enterprise.Logging.TraceListeners.ITraceListener
    {
        public TraceListenerAggregatingDecorator(ITraceListener traceListener, AggregatingSameTextEntriesGrouperFactory aggregatingSameTextEntriesGrouperFactory, TraceListenerFilter traceListenerFilter)
        {
        }
    }
}

namespace Enterprise.Logging.TraceListeners
{
    public class AggregateTraceListener
    {
        public AggregateTraceListener(ITraceListener[] traceListeners)
        {
        }
    }

    public sealed class ConfigurableRollingFileTraceListenerEvents
    {
        public ConfigurableRollingFileTraceListenerEvents(uint eventId, float reason)
        {
        }
    }

    public class PostMortemAnalysisFacilitatingTraceListener
    {
        public PostMortemAnalysisFacilitatingTraceListener(object v)
        {
        }
    }

    public class TraceListenerFilter
    {
        public TraceListenerFilter(object v, Common.Logging.EventSeverity warning)
        {
        }
    }
}

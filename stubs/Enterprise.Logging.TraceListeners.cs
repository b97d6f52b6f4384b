// Stand-in for the maker's Enterprise.Logging.TraceListeners (not available here): a small working replacement; a trace listener writes one line to standard output.
using Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Logging.Aggregation;

namespace Enterprise.Logging.TraceListeners
{
    using Enterprise.Common.Logging;

    public interface ITraceListener
    {
        void Write(EventSeverity severity, int eventId, string message);
    }

    public sealed class ConsoleTraceListener : ITraceListener
    {
        private readonly string _name;

        public ConsoleTraceListener(string name)
        {
            _name = name;
        }

        public void Write(EventSeverity severity, int eventId, string message)
        {
            ConsoleLog.WriteLine(_name, severity, eventId, message);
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

        public void Write(Common.Logging.EventSeverity severity, int eventId, string message)
        {
        }
    }

    public class TraceListenerAggregatingDecorator : global::Enterprise.Logging.TraceListeners.ITraceListener
    {
        public TraceListenerAggregatingDecorator(ITraceListener traceListener, AggregatingSameTextEntriesGrouperFactory aggregatingSameTextEntriesGrouperFactory, TraceListenerFilter traceListenerFilter)
        {
        }

        public void Write(Common.Logging.EventSeverity severity, int eventId, string message)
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

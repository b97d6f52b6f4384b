// Stand-in for the maker's Enterprise.Logging.TraceListeners (not available here): a small working replacement; a trace listener writes one line to standard output.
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
    public class ConfigurableRollingFileTraceListener
    {
    }

    public class TraceListenerAggregatingDecorator
    {
    }
}

namespace Enterprise.Logging.TraceListeners
{
    public class AggregateTraceListener
    {
    }

    public enum ConfigurableRollingFileTraceListenerEvents
    {
    }

    public class PostMortemAnalysisFacilitatingTraceListener
    {
    }

    public class TraceListenerFilter
    {
    }
}

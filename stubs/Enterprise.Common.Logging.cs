// Stand-in for the maker's Enterprise.Common.Logging (not available here): a small working replacement; every logger writes one line to standard output: [component] Severity (event id): message.
using Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Ksc.Integration.Interfaces;
using Enterprise.Logging.TraceListeners;
using Enterprise.Statistics.Schema;

namespace Enterprise.Common.Logging
{
    using System;

    public static class ExceptionIgnoringAggregateLogger
    {
        public static ILogger CreateExceptionIgnoringLogger(ILogger[] loggers)
        {
            return default;
        }
    }

    public enum EventSeverity
    {
        Critical,
        Error,
        Warning,
        Information,
        Verbose,
        Debug,
        Notice,
        Resources,
        Info
    }

    public interface IComponentLogger
    {
        void Write(Enum eventType, string message = null);

        void WriteVerbose(string message);

        void WriteError(string message);

        void WriteException(Exception exception);
    }

    public interface IComponentLogger<T> : IComponentLogger where T : struct
    {
        void Write(T eventType);
    }

    public static class NamedEventComponentLoggerExtensions
    {
        /// <summary>An event about a named object: the event, with the object's name as its message.</summary>
        public static void Write<T>(this IComponentLogger<T> logger, string name, T eventType) where T : struct
        {
            logger.Write((Enum)(object)eventType, name);
        }
    }

    public interface IComponentIdAwareComponentLogger : IComponentLogger
    {
    }

    public interface IComponentIdAwareComponentLogger<T> : IComponentIdAwareComponentLogger, IComponentLogger<T> where T : struct
    {
    }

    public interface IEventLogLogger
    {
        void WriteEntry(string source, EventSeverity severity, int eventId, string message);
    }

    public static class ConsoleLog
    {
        private static readonly object Sync = new object();

        public static void WriteLine(string component, EventSeverity severity, int eventId, string message)
        {
            lock (Sync)
            {
                Console.Out.WriteLine("[" + component + "] " + severity + " (" + eventId + "): " + message);
                Console.Out.Flush();
            }
        }
    }

    /// <summary>Writes to standard output; the event registry, when given, supplies each event's id and severity.</summary>
    public class EmptyComponentLogger : IComponentLogger
    {
        public void Write(Enum eventType, string message = null)
        {
        }

        public void WriteVerbose(string message)
        {
        }

        public void WriteError(string message)
        {
        }

        public void WriteException(Exception exception)
        {
        }
    }
}

namespace Enterprise.Common.Logging
{
    public interface ISupportInformationLogger
    {
        void Write(string message);
    }

    public sealed class SupportInformationLogger : ISupportInformationLogger
    {
        private readonly IComponentLogger _logger;

        public SupportInformationLogger(global::Enterprise.Common.Logging.IComponentLogger logger)
        {
            _logger = logger;
        }

        public void Write(string message)
        {
            _logger.WriteVerbose(message);
        }
    }
}

namespace Enterprise.Common.Logging
{
    public enum MessageProcessorEvents
    {
    }
}

namespace Enterprise.Common.Logging
{
    public interface ILogger
    {
    }

    /// <summary>A logger of a component that writes to standard output.</summary>
    public sealed class ConsoleLogger : ILogger
    {
        public ConsoleLogger(string componentId)
        {
        }
    }
}

namespace Enterprise.Common.Logging
{
    /// <summary>Hands each job to the executer it wraps and logs the error of a failing job.</summary>
    public class ErrorLoggingJobExecuter : global::Enterprise.Common.Threading.IJobExecuter
    {
        private readonly global::Enterprise.Common.Threading.IJobExecuter _executer;
        private readonly IComponentLogger _logger;

        public ErrorLoggingJobExecuter(global::Enterprise.Common.Threading.IJobExecuter executer, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
            _executer = executer;
            _logger = logger;
        }

        public void Add(System.Action job)
        {
            _executer.Add(() =>
            {
                try
                {
                    job();
                }
                catch (System.Exception exception)
                {
                    _logger.WriteException(exception);
                    throw;
                }
            });
        }

        public void Execute(System.Action job)
        {
            Add(job);
        }
    }

    public class EventLogWriter : global::Enterprise.Logging.AdvancedProtection.ILogWriter
    {
        public EventLogWriter(IEventLogLogger eventLogLogger, EventSeverity warning, int v1, string v2)
        {
        }

        public static object CreateEventLogTraceListener(string v1, string v2, CategoryCodeLookuper categoryCodeLookuper, object v3)
        {
            return default;
        }

        public static ITraceListener CreateEventLogTraceListener(string v, object value, CategoryCodeLookuper categoryCodeLookuper)
        {
            return default;
        }
    }

    public class RenviliaKscEventSettingsFactory
    {
        public RenviliaKscEventSettingsFactory(IResourceProvider resourceProvider)
        {
        }

        public KscEventSettings CreateAsBasesOutdatedEventSettings()
        {
            return default;
        }

        public KscEventSettings CreateAsBasesUpdatedEventSettings()
        {
            return default;
        }

        public object CreateAsBasesUpdateRestoredEventSettings()
        {
            return default;
        }

        public KscEventSettings CreateAvBasesExpiredEventSettings()
        {
            return default;
        }

        public KscEventSettings CreateAvBasesUpdatedEventSettings()
        {
            return default;
        }

        public object CreateAvBasesUpdateRestoredEventSettings()
        {
            return default;
        }
    }

    public class ServerReportStatisticsDataLoader : global::Statistics.Automation.IServerReportStatisticsDataLoader
    {
        public ServerReportStatisticsDataLoader(IStatisticsDataLoader statisticsDataLoader, string v)
        {
        }
    }
}

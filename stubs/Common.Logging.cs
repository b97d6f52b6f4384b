// Stand-in for the maker's Common.Logging (not available here): a small working replacement for the event catalogue (component, event -> id, severity, logs); the event-log logger writes each entry to standard output.
using Enterprise.Common;
using Enterprise.Logging;

namespace Common.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Enterprise.Common.Logging;

    public sealed class LogEventSettings
    {
        public LogEventSettings(Enum eventType, int eventId, EventSeverity severity, string[] logs)
        {
            EventType = eventType;
            EventId = eventId;
            Severity = severity;
        }

        public Enum EventType { get; }
        public int EventId { get; }
        public EventSeverity Severity { get; }
    }

    public sealed class SubsystemEventRegistry
    {
        public SubsystemEventRegistry(IEnumerable<LogEventSettings> settings)
        {
            Settings = settings.ToList();
        }

        public IReadOnlyList<LogEventSettings> Settings { get; }
    }

    public class EventRegistry
    {
        private readonly Dictionary<string, SubsystemEventRegistry> _subsystems;

        public EventRegistry(Dictionary<string, SubsystemEventRegistry> subsystems)
        {
            _subsystems = subsystems;
        }

        public IEnumerable<string> GetComponentIds()
        {
            return _subsystems.Keys;
        }

        public LogEventSettings Find(string componentId, Enum eventType)
        {
            SubsystemEventRegistry subsystem;
            return _subsystems.TryGetValue(componentId, out subsystem)
                ? subsystem.Settings.FirstOrDefault(s => Equals(s.EventType, eventType))
                : null;
        }

        public object GetEventFilter(string v)
        {
            return default;
        }
    }

    public static class LoggerEventsContainerUtils
    {
        public static SubsystemEventRegistry CreateSubsystemEventRegistry(params LogEventSettings[] settings)
        {
            return new SubsystemEventRegistry(settings);
        }

        public static SubsystemEventRegistry CreateSubsystemEventRegistry(IEnumerable<LogEventSettings> commonSettings, params LogEventSettings[] settings)
        {
            return new SubsystemEventRegistry(commonSettings.Concat(settings));
        }

        public static LogEventSettings CreateLogEventSettings(Enum eventType, int eventId, EventSeverity severity, params string[] logs)
        {
            return new LogEventSettings(eventType, eventId, severity, logs);
        }

        public static LogEventSettings CreatePureLogEventSettings(Enum eventType, int eventId, EventSeverity severity, params string[] logs)
        {
            return new LogEventSettings(eventType, eventId, severity, logs);
        }
    }
}

namespace Common.Logging
{
    public sealed class CategoryCodeLookuper
    {
    }
}

namespace Common.Logging
{
    public enum CustomNotificationEvents
    {
        Error
    }

    public enum KsnStateChangedEvent
    {
        KsnInitializationWarning,
        PerformanceProblem,
        KsnDisabled
    }

    public enum ConsoleLogEvents
    {
        ItemsGroupNotExists
    }
}

namespace Common.Logging
{
    using Enterprise.Common.Logging.Reactive;

    /// <summary>Hands out publishers that publish nothing.</summary>
    public sealed class EmptyReactiveTestsEventPublisherFactory : IReactiveTestsEventPublisherFactory
    {
        public IReactiveEventPublisher<T> Create<T>(string componentName, IReactiveEventsProductLogger productLogger) where T : struct
        {
            return new EmptyPublisher<T>();
        }

        private sealed class EmptyPublisher<T> : IReactiveEventPublisher<T> where T : struct
        {
        }
    }
}

namespace Common.Logging
{
    public class EventLogLogger : global::Enterprise.Common.Logging.IEventLogLogger
    {
        public EventLogLogger(Enterprise.Logging.EventLogLogger eventLogLogger, object applicationNameIdentificator, EventRegistry eventRegistry)
        {
        }

        public void WriteEntry(string source, Enterprise.Common.Logging.EventSeverity severity, int eventId, string message)
        {
            Enterprise.Common.Logging.ConsoleLog.WriteLine(source, severity, eventId, message);
        }
    }
}

namespace Common.Logging
{
    public class CommonLogHeader
    {
        public CommonLogHeader(ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class DummyEventLogLogger : global::Enterprise.Common.Logging.IEventLogLogger
    {
        public void WriteEntry(string source, Enterprise.Common.Logging.EventSeverity severity, int eventId, string message)
        {
        }
    }
}

namespace Common.Logging
{
    public enum DataAccessLoggingEvents
    {
        DeadlockOnDatabaseAccess
    }

    public enum LoggingAndResourceCorruptionLoggingEvents
    {
        LogFileCorrupted
    }
}

namespace Common.Logging
{
    public static class EventLogCategorySettings
    {
        public static object ApplicationNameIdentificator { get; set; }
    }

    public static class FileLoggerFactory
    {
        public static IDisposableLogger CreateFileLogger(object v1, string v2, ICurrentTimeProvider currentTimeProvider, ProductNameAndVersionLogHeader productNameAndVersionLogHeader, object v3)
        {
            return default;
        }
    }

    public static class LoggingConstants
    {
        public static System.TimeSpan DefaultLogPathFallbackInterval { get; set; }
        public static object MaxLogFileSizeInBytes { get; set; }
        public static object MaxLogFileCount { get; set; }
        public static object SpaceRequiredInLogFolderInBytes { get; set; }
        public static object DataAccessOperationAttempts { get; set; }
        public static object DataAccessOperationSleepIntervalCount { get; set; }
        public static object DataAccessOperationSleepInterval { get; set; }
    }

    public enum LoggingFileKind
    {
        WatchdogLogLogicalName
    }
}

namespace Common.Logging
{
    public static class DataAccessLoggingEventsExtensions
    {
        public static System.Enum ToDataAccessLogEventLogEvent(this DataAccessLoggingEvents loggingEvent)
        {
            return loggingEvent;
        }
    }
}

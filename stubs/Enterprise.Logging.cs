// Stand-in for the maker's Enterprise.Logging (not available here): a small working replacement; a component logger writes each event as one line to standard output, with the severity and event id its registry gives.
namespace Enterprise.Logging
{
    using System;
    using global::Common.Logging;
    using Enterprise.Common.Logging;

    public class ComponentLogger : IComponentIdAwareComponentLogger
    {
        private readonly EventRegistry _eventRegistry;

        public ComponentLogger(string componentId, EventRegistry eventRegistry = null)
        {
            ComponentId = componentId;
            _eventRegistry = eventRegistry;
        }

        public ComponentLogger(ILogger logger, EventRegistry eventRegistry, string componentId)
            : this(componentId, eventRegistry)
        {
        }

        public string ComponentId { get; }

        public void Write(Enum eventType, string message = null)
        {
            var settings = _eventRegistry?.Find(ComponentId, eventType);
            var severity = settings?.Severity ?? (eventType is EventSeverity ? (EventSeverity)eventType : EventSeverity.Information);
            ConsoleLog.WriteLine(ComponentId, severity, settings?.EventId ?? 0, message ?? eventType.ToString());
        }

        public void WriteVerbose(string message)
        {
            Write(EventSeverity.Verbose, message);
        }

        public void WriteError(string message)
        {
            Write(EventSeverity.Error, message);
        }

        public void WriteException(Exception exception)
        {
            Write(EventSeverity.Error, exception.ToString());
        }
    }

    public class ComponentLogger<T> : ComponentLogger, IComponentIdAwareComponentLogger<T> where T : struct
    {
        public ComponentLogger(string componentId, EventRegistry eventRegistry = null)
            : base(componentId, eventRegistry)
        {
        }

        public ComponentLogger(ILogger logger, EventRegistry eventRegistry, string componentId)
            : base(componentId, eventRegistry)
        {
        }

        public void Write(T eventType)
        {
            Write((Enum)(object)eventType);
        }
    }
}

namespace Enterprise.Logging
{
    public interface IDetectLoggingFacility<T1, T2>
    {
    }

    public class ShouldLogVerboseDescriber<T>
    {
    }
}

namespace Enterprise.Logging
{
    public class EventLogLogger
    {
    }
}

namespace Enterprise.Logging
{
    public class ErrorsInterceptor
    {
    }
}

namespace Enterprise.Logging
{
    public class AggregateLogger
    {
    }

    public class AntivirusTransportDetectLoggingFacility<T1, T2>
    {
    }

    public class AntivirusVsapiDetectLoggingFacility<T1, T2>
    {
    }

    public class BackgroundTaskJobExceptionHandlingStrategy
    {
    }

    public class CrashDumpCreatorOutprocDecorator
    {
    }

    public class DisposableProviderFactoryAdapter
    {
    }

    public class FailureLogTasksClearer
    {
    }

    public interface IApplicationFailureLogStorage
    {
    }

    public interface IDisposableLogger
    {
    }

    public interface IMethodInterceptor
    {
    }

    public class LdapDcResolverPeriodicReloader
    {
    }

    public class LoggingInterceptor
    {
    }

    public class LoggingSettingsTransportDecorator
    {
    }

    public class NullDisposableLogger
    {
    }

    public class OutprocLogArchiver
    {
    }

    public class ProductNameAndVersionLogHeader
    {
    }

    public enum SupportInformationEvent
    {
    }

    public class SwappableLogger
    {
    }

    public class WatchdogProviderFactory
    {
    }
}

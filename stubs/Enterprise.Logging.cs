// Stand-in for the maker's Enterprise.Logging (not available here): a small working replacement; a component logger writes each event as one line to standard output, with the severity and event id its registry gives.
using BusinessRules.Scanning.Logging;
using Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.CsvFileLogger;
using ExchangeWebServicesMailSender;
using Ui.Mmc.Implementation;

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

    public class ShouldLogVerboseDescriber<T> : global::Watchdog.Implementation.Logging.IShouldLogVerboseDescriber
    {
        public object Configuration { get; set; }

        public object CreateIsVerboseLoggingEnabledForCategory(string v)
        {
            return default;
        }
    }
}

namespace Enterprise.Logging
{
    public class EventLogLogger
    {
        public EventLogLogger(string v1, string v2, global::Common.Logging.CategoryCodeLookuper categoryCodeLookuper, bool v3)
        {
        }
    }
}

namespace Enterprise.Logging
{
    public class ErrorsInterceptor : global::Enterprise.Common.Logging.ILogger
    {
        public ErrorsInterceptor(SwappableLogger swappableLogger, object v)
        {
        }
    }
}

namespace Enterprise.Logging
{
    public class AggregateLogger : global::Enterprise.Common.Logging.ILogger
    {
        public AggregateLogger(Common.Logging.ILogger[] loggers)
        {
        }

        public AggregateLogger(MmcLogger mmcLogger, Logger logger)
        {
        }
    }

    public class AntivirusTransportDetectLoggingFacility<T1, T2> : global::Enterprise.Logging.IDetectLoggingFacility<BusinessRules.Antivirus.IAntivirusTransportMessage, BusinessRules.Antivirus.OnProcessedActions.IAntivirusTransportMessageScanContext>
    {
        public AntivirusTransportDetectLoggingFacility(ICsvDataLogger<AdvancedProtectionCsvLogEntry> csvDataLogger, AdvancedProtectionEventFactory advancedProtectionEventFactory, IResourceProvider resourceProvider)
        {
        }

        public object AntivirusActionSettings { get; set; }
    }

    public class AntivirusVsapiDetectLoggingFacility<T1, T2> : global::Enterprise.Logging.IDetectLoggingFacility<InterceptorContext.IVsapiMessage, InterceptorContext.IVsapiMessageScanContext>
    {
        public AntivirusVsapiDetectLoggingFacility(ICsvDataLogger<AdvancedProtectionCsvLogEntry> csvDataLogger, AdvancedProtectionEventFactory advancedProtectionEventFactory, IResourceProvider resourceProvider, ScanningTaskStartStopLoggingFacility scanningTaskStartStopLoggingFacility)
        {
        }

        public object AntivirusActionSettings { get; set; }
    }

    public class BackgroundTaskJobExceptionHandlingStrategy
    {
    }

    public class CrashDumpCreatorOutprocDecorator
    {
        public CrashDumpCreatorOutprocDecorator(NullInteropLogger interopLogger, object v)
        {
        }

        public object LoggerFolderSettings { get; set; }
    }

    public class DisposableProviderFactoryAdapter : global::Common.Services.IProviderFactory
    {
        private readonly WatchdogProviderFactory _watchdogProviderFactory;

        public DisposableProviderFactoryAdapter(WatchdogProviderFactory watchdogProviderFactory)
        {
            _watchdogProviderFactory = watchdogProviderFactory;
        }

        public IProvider GetProvider(string serverName)
        {
            return _watchdogProviderFactory.GetProvider(serverName);
        }
    }

    public class FailureLogTasksClearer
    {
        public FailureLogTasksClearer(object failureLogStorage)
        {
        }

        public object DecorateWithLogging(object value)
        {
            return this;
        }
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
        public LdapDcResolverPeriodicReloader(global::Enterprise.Common.Threading.IDelayedJobExecuter timePollingDelayedJobExecuter, LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver)
        {
        }
    }

    public class LoggingInterceptor : global::Enterprise.Logging.IMethodInterceptor
    {
        public LoggingInterceptor(object service, global::ExchangeWebServicesMailSender.IVerboseLogger mmcVerboseLogger, global::Enterprise.Common.Logging.IComponentLogger componentLogger, bool isDebugModeEnabled)
        {
        }
    }

    public class LoggingSettingsTransportDecorator : global::Enterprise.Configuration.Transport.SettingsTransportAdapter
    {
        public LoggingSettingsTransportDecorator(TransportSubsetUpdatingNotifier transportSubsetUpdatingNotifier, IVerboseLogger verboseLogger)
            : base(transportSubsetUpdatingNotifier)
        {
        }
    }

    public class NullDisposableLogger : global::Enterprise.Common.Logging.ILogger
    {
    }

    public class OutprocLogArchiver
    {
    }

    public class ProductNameAndVersionLogHeader
    {
        public ProductNameAndVersionLogHeader(string v, IResourceProvider resourceProvider)
        {
        }
    }

    public enum SupportInformationEvent
    {
    }

    public class SwappableLogger
    {
        protected SwappableLogger()
        {
        }

        public SwappableLogger(global::Enterprise.Common.Logging.ILogger nullDisposableLogger)
        {
        }

        public void SetFullblownImplementation(AggregateLogger aggregateLogger)
        {
        }
    }

    public class WatchdogProviderFactory
    {
        public WatchdogProviderFactory(int v)
        {
        }

        /// <summary>The watchdog of the server: here, the services published in this process.</summary>
        public IDisposableServiceProvider GetProvider(string v)
        {
            return new global::Enterprise.Common.Services.PublishedServicesProvider();
        }
    }
}

namespace Enterprise.Logging
{
    public static class LoggingInterceptorFactory
    {
        public static IVerboseLogger CreateVerboseLoggerForComponent(global::Watchdog.Implementation.Logging.IShouldLogVerboseDescriber shouldLogVerboseDescriber, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
            return default;
        }
    }
}

// Stand-in for the maker's Watchdog.Implementation.Logging (not available here): plain; the lifecycle logger logs the service start and stop.
using System;
using System.Collections.Generic;
using System.Globalization;
using BackupServices.ClientFacade;
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using BusinessRules.Scanning;
using Common.ActiveDirectory;
using Common.Dag;
using Common.DatabaseAccess.Synchronization.RemoteAccess;
using Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Logging;
using Enterprise.Updater.Tasks.Interfaces;
using QuarantineBackup.Adapters.Events;

namespace Watchdog.Implementation.Logging
{
    public class BackupLoggingExecuter
    {
        public BackupLoggingExecuter(QuarantineBackupAdaptersEventManager quarantineBackupAdaptersEventManager, global::Enterprise.Common.Logging.IComponentLogger componentLogger, TypedMetadataParser typedMetadataParser, IResourceProvider resourceProvider, IReactiveEventPublisher<BackupLogEventType> reactiveEventPublisher, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, bool v)
        {
        }

        public object LogMetadataInserted { get; set; }
    }

    public class EwsMessageBuilderFactory
    {
        public EwsMessageBuilderFactory(CultureInfo cultureInfo, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider)
        {
        }

        public object EmailSendingSettingsSubset { get; set; }
        public object AuthenticationLoginSubset { get; set; }
        public object AuthenticationPasswordSubset { get; set; }
    }

    public interface IShouldLogVerboseDescriber
    {
    }

    public class LogHeader
    {
        public LogHeader(IEnumerable<string> enumerable, object value, IDagClusterWatcher dagClusterWatcher, object v, LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport, CommonLogHeader commonLogHeader)
        {
        }

        public object AntivirusUpdateStatusSubset { get; set; }
        public object AntispamUpdateStatusSubset { get; set; }
        public object LoggerSettings { get; set; }
        public object BackendDatabaseConfiguration { get; set; }
    }

    public class MemoryUsageLoggingDaemon
    {
        public MemoryUsageLoggingDaemon(IDelayedJobExecuter delayedJobExecuter, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, bool v)
        {
        }

        public void StartAsync()
        {
        }
    }

    public class WatchdogLifeCycleLogger
    {
        private readonly ComponentLogger<WatchdogLifeCycleLoggerEvents> _componentLogger;
        private readonly IResourceProvider _resourceProvider;

        public WatchdogLifeCycleLogger(ComponentLogger<WatchdogLifeCycleLoggerEvents> componentLogger, IResourceProvider resourceProvider)
        {
            _componentLogger = componentLogger;
            _resourceProvider = resourceProvider;
        }

        public void OnServiceStarted(object sender, EventArgs e)
        {
            _componentLogger.Write(WatchdogLifeCycleLoggerEvents.Started);
        }

        public void OnServiceStopped(object sender, EventArgs e)
        {
            _componentLogger.Write(WatchdogLifeCycleLoggerEvents.Stopped);
        }

        public IWatchdogCustomService ShutdownAccessServiceRemoteAccess()
        {
            return default;
        }

        public ISqlDeadlockCsrfCleanerService SqlDeadlockCsrfCleanerService()
        {
            return default;
        }

        public TaskStateLogger TaskStateLogger(TaskManager tm)
        {
            return new TaskStateLogger(_componentLogger, _resourceProvider);
        }

        public TaskStateLogger TaskStateLogger(string taskName)
        {
            return new TaskStateLogger(_componentLogger, _resourceProvider);
        }
    }
}

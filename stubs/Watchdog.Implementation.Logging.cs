// Stand-in for the maker's Watchdog.Implementation.Logging (not available here): plain.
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
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Logging;
using Enterprise.Updater.Tasks.Interfaces;
using ExchangeWebServicesMailSender;
using QuarantineBackup.Adapters.Events;
using Renvilia.Ksc.Integration.Interfaces;

namespace Watchdog.Implementation.Logging
{
    public class BackupLoggingExecuter
    {
        public BackupLoggingExecuter(QuarantineBackupAdaptersEventManager quarantineBackupAdaptersEventManager, global::Enterprise.Common.Logging.IComponentLogger componentLogger, TypedMetadataParser typedMetadataParser, IResourceProvider resourceProvider, IReactiveEventPublisher<BackupLogEventType> reactiveEventPublisher, IRenviliaProductSpecificKscEventsNotifier renviliaProductSpecificKscEventsNotifier, bool v)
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
        public WatchdogLifeCycleLogger(ComponentLogger<WatchdogLifeCycleLoggerEvents> componentLogger, IResourceProvider resourceProvider)
        {
        }

        public int OnServiceStarted { get; set; }
        public int OnServiceStopped { get; set; }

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
            return default;
        }

        public TaskStateLogger TaskStateLogger(string taskName)
        {
            return default;
        }
    }
}

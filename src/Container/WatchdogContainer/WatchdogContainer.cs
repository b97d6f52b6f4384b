using System;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Licensing;
using Enterprise.Licensing.LicensingStatus;
using Enterprise.ObjectStore;

using Renvilia.Containers.Licensing;
using Renvilia.Containers.Watchdog.MailboxCounting;


namespace Renvilia.Containers.Watchdog 
{
    public sealed partial class WatchdogContainer : LiteContainerBase
    {
        public WatchdogContainer(Func<string> getObjectStoreRootPath)
        {
            RegisterSingleton<IPersistentStore>(
                () =>
                    new PersistentFileStore(new PersistentObjectStorePathResolver(getObjectStoreRootPath()),
                        bufferEncryptionCodec: new BufferXorCodec(),
                        logger: WatchdogLoggingContainer.ObjectStoreLogger()));

            var objectStoreTemporaryFolderCleaner = RegisterSingleton(
                () =>
                    new ObjectStoreTemporaryFolderCleaner(ObjectStoreContainer.ObjectStorePathResolver(),
                        WatchdogLoggingContainer.ObjectStoreLogger()));

            DoStartupAction(
                () =>
                    {
                        objectStoreTemporaryFolderCleaner().Clean();
                    });

            RegisterSingleton(
                () =>
                    EnterpriseResourcesStringsResourceProviderHelper.GetString_Licensing_BaseSubsystemName(
                        CommonContainer.ResourceProvider()));

            // Licensing reactive logger
            var licensingReactiveLogger = RegisterSingleton<IComponentLogger<LicensingEventType>>(
                () => ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<LicensingEventType>("Licensing"));

            var auditDataSavingLicensingProvider = RegisterSingleton<AuditDataSavingLicensingProvider>(
                () =>
                    new AuditDataSavingLicensingProvider(
                        LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingProvider(),
                        ConfigurationContainer.ConfigManager()));

            RegisterSingleton<ILicensingProvider>(() => auditDataSavingLicensingProvider());
            RegisterSingleton<IDelayedJobExecuter>(() => SchedulerDelayedJobExecuter());
            RegisterSingleton<IAfterSubsetUpdatedEventSource>(() => ConfigurationContainer.SubsetUpdatesEventSource());
            RegisterSingleton<IConfigurationLoader>(() => ConfigurationContainer.ConfigManager());

            RegisterSingleton<IComponentLogger<LicensingEventType>>(() => licensingReactiveLogger());
            RegisterSingleton<IJobExecuter>(() => GeneralExecuter());

            var activationTicketRefresher = RegisterSingleton(
                () =>
                    new ActivationTicketRefresher(
                        licensingProvider: auditDataSavingLicensingProvider(),
                        configManager: ConfigurationContainer.ConfigManager(),
                        currentTimeProvider: CommonContainer.CurrentTimeProvider(),
                        eventLog: EventLog(),
                        logger: KernelLogger(),
                        resourceProvider: CommonContainer.ResourceProvider()));

            var activationTicketAutoRefresher = RegisterSingleton(
                () =>
                    new ActivationTicketAutoRefresher(activationRefresher: activationTicketRefresher(),
                        delayedJobExecuter: SchedulerDelayedJobExecuter(),
                        logger: KernelLogger(),
                        inspectPeriodGetter: _ticketRefreshPollPeriod()));

            DoStartupAction(() => activationTicketAutoRefresher());

            // Base licensing status
            var baseLicensingStatusSubsetUpdater = RegisterSingleton<LicensingStatusSubsetUpdater>(() =>
                new LicensingStatusSubsetUpdater(
                    BaseLicensingContainer.LicensingStatusManager(),
                    BaseLicensingContainer.LicensingStatusProvider(), ConfigurationContainer.ConfigManager()));
            DoStartupAction(() => baseLicensingStatusSubsetUpdater());

            // Licensing status writing log event in startup phase
            var baseLicensingStatusEventLogWriter = RegisterSingleton(
                () =>
                    new RenviliaLicensingStatusChangeEventLogWriter(
                        new LicensingStatusChangeEventLogWriterParameters(
                            (ILicensingStatusChangedEventProvider) BaseLicensingContainer.LicensingStatusManager(),
                            BaseLicensingContainer.LicensingStatusProvider(),
                            EventLog(),
                            CommonContainer.ResourceProvider(), CommonContainer.RegionalSettingsCulture(),
                            SolvenoIntegrationContainer.EventsNotifier(),
                            translatedParameters:
                                    EnterpriseResourcesStringsResourceProviderHelper.GetString_Licensing_BaseSubsystemName(
                                        CommonContainer.ResourceProvider()),
                            licensingSubsystemBaseName: "Licensing",
                            licensingStatusChangedNotificationByUserAction:
                                new UserChangedLicensingEventLoggerBinder(
                                    LicensingNotificationContainer.UserChangedLicensingEventLogger(), 
                                    ConfigurationContainer.NonCachingConfigManager()
                                ).LogUserChangedLicensing
                        )
                    ));

            DoStartupAction(() => baseLicensingStatusEventLogWriter());

            new WatchdogLicensingContainer(this, 
                licensingRefresher: () => BaseLicensingContainer.LicensingStatusRefresher(),
                licensingProvider: () => auditDataSavingLicensingProvider(),
                licensingStatusProvider: () => auditDataSavingLicensingProvider());

            // Exchange

            var exchangeMailboxCounter = RegisterSingleton<IExchangeMailboxCounter>(
                () =>
                    new ExchangeMailboxCounter(serverHostName: ServerHostName(),
                        logger: KernelLogger()));

            var exchangeMailboxCounterStub = RegisterSingleton<IExchangeMailboxCounter>(
                () =>
                    new ExchangeMailboxCounterStub());

            var mailboxCounter = RegisterSingleton(
                () =>
                    ConfigurationContainer.ExchangeRolesProvider().IsMailboxRoleExist &&
                    !ConfigurationContainer.IsStubInstallation()
                        ? exchangeMailboxCounter()
                        : exchangeMailboxCounterStub());

            var exchangeMailboxCountUpdater = RegisterSingleton(
                () =>
                    new ExchangeMailboxCountUpdater(
                        delayedJobExecuter: SchedulerDelayedJobExecuter(),
                        mailboxCounter: mailboxCounter(),
                        configurationLoader: ConfigurationContainer.ConfigManager(),
                        kernelLogger: KernelLogger(),
                        logger: ReactiveTestsDefaultContainer.
                            CreateReactiveTestsComponentLogger<ExchangeMailboxCountUpdater.ReactiveEvent>("MailboxCountUpdater")
                    ));

            DoStartupAction(() =>
                {
                    exchangeMailboxCountUpdater();
                });
        }
    }
}

/*
 * Wires the dashboard's components into the IoC container: statistics fetchers, a shared data
 * builder, a periodic data provider daemon and a modules state monitoring daemon. Everything is
 * registered as a factory, and most factories draw their dependencies from the associated watchdog
 * container. A data provider call leads to the daemon, then to the data builder, then to the
 * persisted builder environment, which in turn pulls the mailbox antivirus, transport antivirus
 * and antispam fetchers. Only the provider, its test facade and the monitoring daemon leave the
 * container, as public properties.
 */
namespace Renvilia.Containers.Watchdog
{
    using System;
    using System.Linq;
    using System.Net.Mail;

    using global::Common;
    using global::Common.Dashboard;
    using global::Common.Statistics;

    using global::Configuration;
    using global::Configuration.Antispam.CommonSettings2;
    using global::Configuration.Antivirus;
    using global::Configuration.Antivirus.CommonSettings2;
    using global::Configuration.Diagnostics;
    using global::Configuration.SecurityForExchange;
    using global::Configuration.SecurityForExchange.Antispam;
    using global::Configuration.SecurityForExchange.Antispam.BusinessRules;
    using global::Configuration.SecurityForExchange.Antispam.Interop;
    using global::Configuration.SecurityForExchange.Antivirus;
    using global::Configuration.SecurityForExchange.AttachmentFiltering;
    using global::Configuration.SecurityForExchange.Dashboard;
    using global::Configuration.SecurityForExchange.EventLog.Health;
    using global::Configuration.SecurityForExchange.Notifications;
    using global::Configuration.SecurityForExchange.Policy.Antispam;
    using global::Configuration.SecurityForExchange.ProcessProtection;
    using global::Configuration.SecurityForExchange.Statistics;
    using global::Configuration.SecurityForExchange.Updates;
    using global::Configuration.Subsets.Antispam.CommonSettings2;
    using global::Configuration.Subsets.Antivirus.CommonSettings2;
    using global::Configuration.Subsets.Licensing;
    using global::Configuration.Subsets.Updates;
    using Profiles;
    using global::Resources.Strings;
    using global::Enterprise.Common.Helpers;
    using global::Enterprise.Common.LiteContainer;
    using global::Enterprise.Common.LiteContainer.EagerInitialization;
    using BackupServices;
    using global::Enterprise.Configuration;
    using global::Enterprise.Configuration.Subsets.Updates;
    using global::Enterprise.Scheduling;
    using global::Enterprise.Statistics.Schema;
    using global::Enterprise.Updater.Subsets.Settings;
    using global::Configuration.SecurityForExchange.Ai;


    using Exchange.Scanning.Antivirus.Bases;

    using global::Statistics;
    using global::Statistics.Dashboard;

    using global::Watchdog.Implementation.Dashboard;
    using global::Watchdog.Implementation.Events.Antispam;
    using global::Watchdog.Implementation.Events.Antivirus;
    using global::Watchdog.Implementation.ReactiveTests;
    using Configuration.SecurityForExchange.AntiAlias;
    using Configuration.SecurityForExchange.AntiAlias.BusinessRules;
    using global::Enterprise.Common.Common.Interoperation.Serializing;
    using Configuration.WebContent;

    /// <summary>
    /// Represents container for dependent IoC components of dashboard.
    /// </summary>
    public sealed class WatchdogDashboardContainer : LiteContainerBase
    {
        /// <summary>
        /// Associated watchdog container.
        /// </summary>
        private readonly WatchdogContainer _watchdogContainer;

        /// <summary>
        /// Retrieves dependent dashboard environment.
        /// </summary>
        private readonly Func<DashboardDataBuilderEnvironment> _dashboardDataProviderEnvironment;

        /// <summary>
        /// Retrieves brief dashboard data reload timeout.
        /// </summary>
        private readonly Func<TimeSpan> _dashboardBriefDataReloadInterval;

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchdogDashboardContainer"/> class.
        /// </summary>
        /// <param name="container">External IoC container.</param>
        /// <param name="eagerObjectsInitializer">Initializer of eager objects.</param>
        /// <param name="watchdogContainer">IoC container for Watchdog.</param>
        public WatchdogDashboardContainer(ILiteContainer container, IEagerObjectsInitializer eagerObjectsInitializer, WatchdogContainer watchdogContainer)
            : base(container)
        {
            // Assigned first because CreateComponentStatisticsFetcherParameters reads this field,
            // and the fetcher factories registered below call that method.
            _watchdogContainer = watchdogContainer;

            // Defaults to a 10-second brief reload interval, and the first lambda points the
            // registration at this same field. The daemon factory reads the value only when that
            // factory runs, so the daemon keeps whatever value is current at its creation.
            _dashboardBriefDataReloadInterval = RegisterOverridableSingleton(() => _dashboardBriefDataReloadInterval, () => TimeSpan.FromSeconds(10));

            // The lambda reads _dashboardDataProviderEnvironment only when it is invoked. That
            // field is assigned last in this constructor, so the builder must not be resolved
            // before the constructor finishes, or the field delegate is still null.
            var dashboardDataBuilder = RegisterSingleton(
                () => new DashboardDataBuilder(_dashboardDataProviderEnvironment()));

            // Combines the watchdog's delayed-job scheduler, the shared data builder, a "Kernel"
            // object logger for DashboardDateProviderEvents, the configuration manager and the
            // reload interval into one daemon. Resolving it also resolves the data builder and,
            // through it, the environment.
            var dashboardDataProviderDaemon = RegisterSingleton(
                () => new DashboardDataProviderDaemon(
                    watchdogContainer.SchedulerDelayedJobExecuter(),
                    dashboardDataBuilder(),
                    watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<DashboardDateProviderEvents>("Kernel"),
                    watchdogContainer.ConfigurationContainer.ConfigManager(),
                    _dashboardBriefDataReloadInterval(),
                    watchdogContainer.KernelLogger()));

            // Exposes the daemon only through its IDashboardDataProvider interface. The lambda
            // defers resolution to each call, so it goes through the registered singleton
            // accessor.
            DashboardDataProvider = () => dashboardDataProviderDaemon();
            // Gives tests the same daemon through its test facade interface, resolved through the
            // same accessor as the provider.
            DashboardDataProviderDaemonTestFacade = () => dashboardDataProviderDaemon();
            // Adds the daemon to the reactive tests container's stateful facades, again through a
            // deferred lambda, so registering it here does not create the daemon.
            watchdogContainer.ReactiveTestsDefaultContainer.StatefulTestFacades.Add(() => dashboardDataProviderDaemon());

            // Shares the same dashboardDataBuilder accessor with the data provider daemon. It also
            // takes the event log, the KSC integration events notifier, the resource provider and
            // the delayed-job scheduler.
            ModulesStateMonitoringDaemon = RegisterSingleton(
                () => new ModulesStateMonitoringDaemon(
                    dashboardDataBuilder(),
                    watchdogContainer.EventLog(),
                    watchdogContainer.KscIntegrationContainer.EventsNotifier(),
                    watchdogContainer.CommonContainer.ResourceProvider(),
                    watchdogContainer.SchedulerDelayedJobExecuter(),
                    watchdogContainer.KernelLogger()));
            // Handing the accessor to the eager-objects initializer lets that initializer trigger
            // the daemon's creation, rather than waiting for a consumer to call the public
            // property.
            eagerObjectsInitializer.Add(() => ModulesStateMonitoringDaemon());

            // Builds the antispam fetcher from the antispam statistics schema, using literal
            // verdict sets for good, bad and unchecked results and an empty uncertain set. The
            // report parameters also carry the resource provider and regional settings culture.
            var antispamStatisticsFetcher = RegisterSingleton(
                () => new AntispamStatisticsFetcher(
                    this.CreateComponentStatisticsFetcherParameters(
                        watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntispamStatisticsSchema,
                        new DashboardStatisticsReportModelParameters(
                            watchdogContainer.CommonContainer.ResourceProvider(),
                            watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                            good: new[] { 1, 100 },
                            uncertain: Enumerable.Empty<int>(),
                            bad: new[] { -1, -10 },
                            @unchecked: new[] { 0 }))));

            // Verdict sets shared by the mailbox and transport antivirus fetchers below. Editing
            // an array here changes how both fetchers classify results.
            int[] antivirusBadVerdicts = { 1, 2 };
            int[] antivirusUncheckedVerdicts = { 12, 13, 11, 8 };
            int[] antivirusGoodVerdicts = { 0 };
            // Used only as the uncertain set of the transport antivirus fetcher. The mailbox
            // fetcher passes an empty uncertain set instead.
            int[] attachmentFilteringVerdicts = { 100, 10 };

            // Mailbox variant of the antivirus fetcher, reading the antivirus schema with
            // AntivirusStatisticsElementSource.MailboxAntivirus and no uncertain verdicts.
            var mailboxAntivirusStatisticsFetcher = RegisterSingleton(
                () =>
                    new AntivirusStatisticsFetcher(
                        this.CreateComponentStatisticsFetcherParameters(
                            watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntivirusStatisticsSchema,
                            new DashboardStatisticsReportModelParameters(
                                watchdogContainer.CommonContainer.ResourceProvider(),
                                watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                                good: antivirusGoodVerdicts,
                                uncertain: Enumerable.Empty<int>(),
                                bad: antivirusBadVerdicts,
                                @unchecked: antivirusUncheckedVerdicts)),
                        AntivirusStatisticsElementSource.MailboxAntivirus));

            // Transport variant of the antivirus fetcher. It differs from the mailbox one only in
            // its element source and in counting attachmentFilteringVerdicts as uncertain.
            var transportAntivirusStatisticsFetcher = RegisterSingleton(
                () =>
                new AntivirusStatisticsFetcher(
                    this.CreateComponentStatisticsFetcherParameters(
                        watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntivirusStatisticsSchema,
                        new DashboardStatisticsReportModelParameters(
                            watchdogContainer.CommonContainer.ResourceProvider(),
                            watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                            good: antivirusGoodVerdicts,
                            uncertain: attachmentFilteringVerdicts,
                            bad: antivirusBadVerdicts,
                            @unchecked: antivirusUncheckedVerdicts)),
                    AntivirusStatisticsElementSource.TransportAntivirus));

            // Registered through the watchdog container's persistence manager, not through this
            // container. Creating it resolves all three fetchers, plus two bases expiration
            // checkers that share the current time provider. The configurer lists ten persisted
            // properties, and the last two, ProfilesListSubset and ActivationTicketRefreshStatus,
            // are passed with true as an extra argument. This assignment has to come last, because
            // the data builder factory at the top reads this field.
            _dashboardDataProviderEnvironment = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => _dashboardDataProviderEnvironment,
                () => new DashboardDataBuilderEnvironment(
                    watchdogContainer.ConfigurationContainer.ExchangeServerEnvironment(),
                    watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
                    mailboxAntivirusStatisticsFetcher(),
                    transportAntivirusStatisticsFetcher(),
                    antispamStatisticsFetcher(),
                    watchdogContainer.AntispamFeatureContainer.ContentReputationStatisticsProvider(),
                    watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    watchdogContainer.ConfigurationContainer.ConfigManager(),
                    watchdogContainer.CommonContainer.ProductVersion(),
                    watchdogContainer.ConfigurationContainer.DomainUserMemberOfUserRoleChecker(),
                    watchdogContainer.ConfigurationContainer.ActiveDirectoryPathResolver(),
                    watchdogContainer.ConfigurationContainer.IsStubInstallation(),
                    BasesExpirationChecker.CreateAntispamBasesExpirationChecker(watchdogContainer.CommonContainer.CurrentTimeProvider()),
                    BasesExpirationChecker.CreateAntivirusBasesExpirationChecker(watchdogContainer.CommonContainer.CurrentTimeProvider())),
                (configurer, item) => configurer
                    .AddPersistedProperty(() => item.DeploymentInformation)
                    .AddPersistedProperty(() => item.TransportAntivirusSettings)
                    .AddPersistedProperty(() => item.MailboxScanningSettings)
                    .AddPersistedProperty(() => item.AttachmentFilteringSettings)
                    .AddPersistedProperty(() => item.AntispamGeneralSettings)
                    .AddPersistedProperty(() => item.AntivirusUpdateStatus)
                    .AddPersistedProperty(() => item.AntispamUpdateStatus)
                    .AddPersistedProperty(() => item.NotificationSettings)
                    .AddPersistedProperty(() => item.ProfilesListSubset, true)
                    .AddPersistedProperty(() => item.ActivationTicketRefreshStatus, true));
        }

        /// <summary>
        /// Gets dependent dashboard data provider.
        /// </summary>
        public Func<IDashboardDataProvider> DashboardDataProvider { get; }

        /// <summary>
        /// Gets factory for used to create dashboard data provider for test purposes.
        /// </summary>
        public Func<IDashboardDataProviderDaemonTestFacade> DashboardDataProviderDaemonTestFacade { get; }

        /// <summary>
        /// Gets factory for modules state monitoring daemon instances.
        /// </summary>
        public Func<ModulesStateMonitoringDaemon> ModulesStateMonitoringDaemon { get; }

        /// <summary>
        /// Creates new instance of <see cref="ComponentStatisticsFetcherParameters"/> from standard specific-data for given schema and custom report model.
        /// </summary>
        /// <param name="schema">Required statistics schema.</param>
        /// <param name="dashboardStatisticsReportModelParameters">Dashboard statistics report model input parameters.</param>
        /// <returns>New fetcher parameters.</returns>
        private ComponentStatisticsFetcherParameters CreateComponentStatisticsFetcherParameters(
            StatisticsSchema schema,
            DashboardStatisticsReportModelParameters dashboardStatisticsReportModelParameters)
        {
            // Pairs the given schema and report model with the watchdog's aggregated statistics
            // fetcher and with the report area descriptor looked up for ReportArea.Dashboard. The
            // three fetchers differ only in their schema and report model, and all of them share
            // the aggregated fetcher and the descriptor.
            return new ComponentStatisticsFetcherParameters(
                schema,
                dashboardStatisticsReportModelParameters,
                _watchdogContainer.WatchdogStatisticsContainer.AggregatedStatisticsFetcher(),
                _watchdogContainer.ReportAreaDescriptorProvider().GetReportAreaDescriptor(ReportArea.Dashboard));
        }
    }
}

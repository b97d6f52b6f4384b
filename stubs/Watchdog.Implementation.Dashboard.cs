// Stand-in for the maker's Watchdog.Implementation.Dashboard (not available here): plain.
using Common.ActiveDirectoryConfigurationStorage;
using Common.Dashboard;
using Common.UserScanExclusion;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Statistics;
using Statistics.Dashboard;

namespace Watchdog.Implementation.Dashboard
{
    public class DashboardDataBuilderEnvironment
    {
        public DashboardDataBuilderEnvironment(IExchangeServerEnvironment exchangeServerEnvironment, object v1, AntivirusStatisticsFetcher antivirusStatisticsFetcher1, AntivirusStatisticsFetcher antivirusStatisticsFetcher2, AntispamStatisticsFetcher antispamStatisticsFetcher, IContentReputationStatisticsProvider contentReputationStatisticsProvider, ICurrentTimeProvider currentTimeProvider, IConfigurationManager configurationManager, object v2, IDomainUserMemberOfUserRoleChecker domainUserMemberOfUserRoleChecker, IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, bool v3, object v4, object v5)
        {
            MailboxAntivirusStatisticsFetcher = antivirusStatisticsFetcher1;
            TransportAntivirusStatisticsFetcher = antivirusStatisticsFetcher2;
        }

        public AntivirusStatisticsFetcher MailboxAntivirusStatisticsFetcher { get; }
        public AntivirusStatisticsFetcher TransportAntivirusStatisticsFetcher { get; }

        public object DeploymentInformation { get; set; }
        public object TransportAntivirusSettings { get; set; }
        public object MailboxScanningSettings { get; set; }
        public object AttachmentFilteringSettings { get; set; }
        public object AntispamGeneralSettings { get; set; }
        public object AntivirusUpdateStatus { get; set; }
        public object AntispamUpdateStatus { get; set; }
        public object NotificationSettings { get; set; }
        public object ProfilesListSubset { get; set; }
        public object ActivationTicketRefreshStatus { get; set; }
    }
}

namespace Watchdog.Implementation.Dashboard
{
    public class ModulesStateMonitoringDaemon
    {
        public ModulesStateMonitoringDaemon(DashboardDataBuilder dashboardDataBuilder, IEventLogLogger eventLogLogger, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, IResourceProvider resourceProvider, IDelayedJobExecuter delayedJobExecuter, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }
}

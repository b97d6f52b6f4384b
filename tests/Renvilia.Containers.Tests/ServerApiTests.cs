/*
 * Runs the watchdog and builds a server API the way an outside caller would, then checks that API
 * calls reach the watchdog's own objects. A configuration write shows up in the watchdog's
 * configuration, and services resolve to the very instances the watchdog holds. Licensing reports
 * NoFunctionality, and key changes are refused while the caller's login is recorded.
 */
using Common.Containers;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Configuration.Subsets.Licensing;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Scheduling.Remote;
using Renvilia.Containers.TestFacade;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class ServerApiTests
    {
        [Fact]
        public void ASettingWrittenThroughTheApiIsTheOneTheWatchdogHoldsAndItsLicensingIsUnlicensed()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                // "localhost" points the API at the watchdog started by RunningProcess in this
                // test.
                var api = CreateServerApi("localhost");

                api.ConfigurationManager().Modify<IExchangeMailboxCountSubset>(subset => subset.Count = 42);

                // The value is read back through the watchdog's own configuration manager, not the
                // API's, so 42 proves the write crossed over.
                Assert.Equal(42, running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager().Load<IExchangeMailboxCountSubset>().Count);
                Assert.Equal(FunctionalityLevel.NoFunctionality, api.LicensingProvider().GetLicensingStatusInfo().FunctionalityLevel);
            }
        }

        [Fact]
        public void TheApiGetsTheWatchdogsOwnServicesAndItsAuditedRefusalOfKeys()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var watchdog = running.Watchdog.Watchdog;
                var api = CreateServerApi("localhost");

                Assert.IsType<RemoteTaskManager>(api.RemoteTaskManager());
                // Assert.Same requires the identical instance, not an equal copy, from the
                // watchdog's containers.
                Assert.Same(watchdog.WatchdogBackupContainer.BackupPresentation(), api.BackupPresentation());
                Assert.Same(watchdog.WatchdogDashboardContainer.DashboardDataProvider(), api.DashboardDataProvider());
                Assert.Same(watchdog.WatchdogStatisticsContainer.StatisticsComponentContainer.ServerReportStatisticsDataLoader(), api.ServerReportStatisticsDataLoader());
                // Both a one-byte key and an activation code are refused.
                Assert.Equal(LicenseOperationResult.Refused, api.LicensingProvider().ChangeActiveKey(new byte[] { 1 }));
                Assert.Equal(LicenseOperationResult.Refused, api.LicensingProvider().ApplyActivationCode("AAAAA-BBBBB-CCCCC-DDDDD"));
                // The refusal leaves an audit trail: the licensing data subset records the WCF
                // user login of the caller.
                Assert.Equal(UserLoginExtractor.GetWcfUserLogin(), watchdog.ConfigurationContainer.ConfigManager().Load<ILicensingDataSubset>().AuditDataUserLogin);
            }
        }

        /// <summary>What an automation caller writes: a container and a startup environment of its own, then the API for a server.</summary>
        private static ServerApiFeaturesContainer CreateServerApi(string serverName)
        {
            // Each call builds a new container and startup environment, with a factory that
            // creates the logger events container for them.
            var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("serverApi");
            var startupContainer = new StartupEnvironmentContainer(container, c => new Events.LoggerEventsContainer(c));
            return new ServerApiFeaturesContainer(container, startupContainer, serverName);
        }
    }
}

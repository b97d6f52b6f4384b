using Common.Containers;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Eka.Interfaces.Licensing;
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
                var api = CreateServerApi("localhost");

                api.ConfigurationManager().Modify<IExchangeMailboxCountSubset>(subset => subset.Count = 42);

                Assert.Equal(42, running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager().Load<IExchangeMailboxCountSubset>().Count);
                Assert.Equal(FunctionalityLevel.NoFunctionality, api.LicensingProvider().GetLicensingStatusInfo().FunctionalityLevel);
            }
        }

        /// <summary>What an automation caller writes: a container and a startup environment of its own, then the API for a server.</summary>
        private static ServerApiFeaturesContainer CreateServerApi(string serverName)
        {
            var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("serverApi");
            var startupContainer = new StartupEnvironmentContainer(container, c => new Events.LoggerEventsContainer(c));
            return new ServerApiFeaturesContainer(container, startupContainer, serverName);
        }
    }
}

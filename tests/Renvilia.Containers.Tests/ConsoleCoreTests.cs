/*
 * These tests build the console's non-visual core and check what it exposes. They cover three
 * things: local settings that outlive one console instance, access to a watchdog running in a
 * separate process, and a profile-bound context's built-in subsets. StartConsole wires a lite
 * container, an eager initializer, a startup environment and a CommonConsoleContainer onto the
 * same container, and closes registration last. Each test holds the result in a RunningConsole
 * inside a using block, so the container is disposed when the block ends. Tests that read or write
 * stored data first switch to a fresh data folder through TestDoubles.
 */
using Common.Containers;
using Common.Scheduling;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.UpdateNotifications;
using Renvilia.Containers.Mmc;
using Renvilia.Containers.Mmc.ScopeNodes.Profiles;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class ConsoleCoreTests
    {
        [Fact]
        public void LocalSettingsSavedByTheConsoleComeBackInTheNextConsole()
        {
            // The fresh folder means the value the second console reads can only come from the
            // first console's write in this test, not from an earlier run.
            TestDoubles.UseFreshDataFolder();
            TestDoubles.CaptureConsole(() =>
            {
                // The first console's container is disposed before the second console is built.
                // The second console must therefore load IsDebugModeEnabled as true from storage
                // rather than from a live object.
                using (var first = StartConsole())
                {
                    first.Console.LocalStorage().Modify<IDebuggingSettings>(subset => subset.IsDebugModeEnabled = true);
                }
                using (var second = StartConsole())
                {
                    Assert.True(second.Console.LocalStorage().Load<IDebuggingSettings>().IsDebugModeEnabled);
                }
            });
        }

        [Fact]
        public void TheConsoleConnectedToTheServerGetsTheWatchdogsServicesAndSettings()
        {
            // Stacked using statements dispose in reverse order: the console's container first,
            // then the watchdog process.
            using (var running = new RunningProcess("watchdog"))
            using (var console = StartConsole())
            {
                var watchdog = running.Watchdog.Watchdog;
                // Both checks cross the process boundary. Assert.Same needs the service from the
                // console's "localhost" provider to be the very object the watchdog holds. The
                // count 7, written through the console's remote configuration manager, must then
                // be read back from the watchdog's own configuration.
                var server = console.Console.RemoteProviderFactory().GetProvider("localhost");

                console.Console.RemoteConfigurationManagerFactory().GetConfigurationManager("localhost", new SubsetUpdatingNotifier())
                    .Modify<IExchangeMailboxCountSubset>(subset => subset.Count = 7);

                Assert.Same(watchdog.AntivirusBackgroundScanningRemoteTaskManager(), server.GetService<IAntivirusBackgroundScanningRemoteTaskManager>());
                Assert.Equal(7, watchdog.ConfigurationContainer.ConfigManager().Load<IExchangeMailboxCountSubset>().Count);
            }
        }

        [Fact]
        public void AProfileContextReadsTheHardcodedSubsetsOfItsProfile()
        {
            TestDoubles.UseFreshDataFolder();
            TestDoubles.CaptureConsole(() =>
            {
                using (var console = StartConsole())
                {
                    // The profile is created through the console's subset type manager and only
                    // its Name is set. The context must still report "Profile1" as owning profile
                    // and exactly 4 components, with nothing else configured.
                    var profile = console.Console.SubsetTypeManager().CreateObject<IProfileSettings>();
                    profile.Name = "Profile1";
                    var configuration = new ProfileContext(console.Container, console.Console, profile).ConfigurationManager();

                    Assert.Equal("Profile1", configuration.Load<IProfileCentralizationSubset>().ProfileEnvironment.OwningProfile);
                    Assert.Equal(4, configuration.Load<IRenviliaDeploymentInformation>().Components.Count);
                }
            });
        }

        /// <summary>The non-visual part of what the snap-in hands to MmcConsoleContainer.</summary>
        private static RunningConsole StartConsole()
        {
            // OnProvidersRegistrationIsComplete is called only after all three container objects
            // have been constructed on this one container.
            var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("console");
            var eagerObjectsInitializer = new EagerObjectsInitializer(container);
            var startupEnvironmentContainer = new StartupEnvironmentContainer(container, c => new Events.LoggerEventsContainer(c));
            var console = new CommonConsoleContainer(container, startupEnvironmentContainer, eagerObjectsInitializer);
            container.OnProvidersRegistrationIsComplete();
            return new RunningConsole(container, console);
        }

        private sealed class RunningConsole : System.IDisposable
        {
            /// <summary>
            /// The console object itself is not disposed here; disposal goes only through
            /// Container.
            /// </summary>
            public RunningConsole(ILiteContainer container, CommonConsoleContainer console)
            {
                Container = container;
                Console = console;
            }

            public ILiteContainer Container { get; }

            public CommonConsoleContainer Console { get; }

            public void Dispose()
            {
                Container.Dispose();
            }
        }

        /// <summary>The profile's context as the profile nodes build it, on the console core alone.</summary>
        private sealed class ProfileContext : ProfileBoundContext
        {
            /// <summary>
            /// All three arguments are passed unchanged to ProfileBoundContext; this subclass adds
            /// no members.
            /// </summary>
            public ProfileContext(ILiteContainer container, CommonConsoleContainer console, IProfileSettings profile)
                : base(container, console, profile)
            {
            }
        }
    }
}

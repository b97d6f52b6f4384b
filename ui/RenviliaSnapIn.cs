/*
 * MMC snap-in entry: the constructor builds the console container on a new root container, closes
 * registration, then hands MMC the root scope node and both image strips and logs initialization;
 * OnShutdown logs the shutdown and disposes the root container.
 */
using System.Windows;
using Common.Containers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Microsoft.ManagementConsole;

namespace Renvilia.Containers.Mmc
{
    /// <summary>The snap-in that MMC loads: it builds the console as the product does and hands MMC its root node.</summary>
    [SnapInSettings("{3A6C2E5B-7D41-4F0E-9B8A-5C2D1E4F6A70}", DisplayName = "Renvilia")]
    public sealed class RenviliaSnapIn : SnapInBase
    {
        private readonly ILiteContainer _container;
        private readonly MmcConsoleContainer _console;

        public RenviliaSnapIn()
        {
            _container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("console");
            var eagerObjectsInitializer = new EagerObjectsInitializer(_container);
            var startupEnvironmentContainer = new StartupEnvironmentContainer(_container, c => new Renvilia.Containers.Events.LoggerEventsContainer(c));
            // WPF allows only one Application per application domain, so an existing one is reused
            // and a new one is created only when none exists.
            var application = Application.Current ?? new Application();
            _console = new MmcConsoleContainer(_container, eagerObjectsInitializer, this, startupEnvironmentContainer, new NotSynchronizingGuard(), application);
            // Built on the same root container before registration is closed, since its strips are
            // fetched only afterwards.
            var strips = new StripContainer(_container);
            _container.OnProvidersRegistrationIsComplete();
            RootNode = _console.PasswordProtectionNode();
            SmallImages.AddStrip(strips.SmallImageStrip());
            LargeImages.AddStrip(strips.LargeImageStrip());
            _console.SnapInLifeCycleLogger().Write(GetType().Name, SnapInLifeCycleEvents.SnapInInitialized);
        }

        protected override void OnShutdown(AsyncStatus status)
        {
            // Logs before the root container is disposed.
            _console.SnapInLifeCycleLogger().Write(GetType().Name, SnapInLifeCycleEvents.SnapInShutDown);
            _container.Dispose();
        }
    }
}

/*
 * Starts the watchdog process inside this program. Start prepares the data folder and root
 * container, wraps the eager objects initializer in a counter, builds the startup environment and
 * the watchdog container, logs each sub-container found by reflection, closes provider
 * registration and then publishes the service-started event. Dispose publishes service-stopped
 * before disposing the root container, so subscribers hear the stop while their containers still
 * exist.
 */
using System;
using System.IO;
using System.Linq;
using Common.Containers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Start
{
    /// <summary>
    /// Does what the service host does for the watchdog: the root container, its eager objects, the
    /// startup environment and the watchdog container; the service start and stop reach its subscribers.
    /// </summary>
    public sealed class WatchdogService : IDisposable
    {
        private readonly ILiteContainer _container;

        private WatchdogService(ILiteContainer container, WatchdogContainer watchdog)
        {
            _container = container;
            Watchdog = watchdog;
        }

        public WatchdogContainer Watchdog { get; }

        /// <summary>Starts the watchdog in the data folder, which becomes the current folder.</summary>
        public static WatchdogService Start(string dataFolder)
        {
            Directory.CreateDirectory(dataFolder);
            Directory.SetCurrentDirectory(dataFolder);
            var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("watchdog");
            var eagerObjectsInitializer = new CountingEagerObjectsInitializer(new EagerObjectsInitializer(container));
            // The lambda gives the startup environment a way to build its events container from
            // the container it passes in.
            var startupEnvironmentContainer = new StartupEnvironmentContainer(container, c => new Renvilia.Containers.Events.LoggerEventsContainer(c));
            var watchdog = new WatchdogContainer(container, eagerObjectsInitializer, startupEnvironmentContainer);
            // Delegate-typed properties are skipped, so their getters are not called here; every
            // other public property is read and logged only when its value is a LiteContainerBase,
            // so a null value fails the pattern test and is passed over.
            foreach (var property in typeof(WatchdogContainer).GetProperties().Where(p => !typeof(Delegate).IsAssignableFrom(p.PropertyType)))
            {
                if (property.GetValue(watchdog) is LiteContainerBase subContainer)
                {
                    watchdog.KernelLogger().Write(EventSeverity.Information, "sub-container " + property.Name + ": " + subContainer.GetType().Name);
                }
            }
            container.OnProvidersRegistrationIsComplete();
            // The count covers only startup actions that had run and returned by this point.
            watchdog.KernelLogger().Write(EventSeverity.Information, "startup actions run: " + eagerObjectsInitializer.Count);
            watchdog.ServiceEventPublisher().PublishServiceStarted();
            watchdog.KernelLogger().Write(EventSeverity.Information, "started watchdog");
            return new WatchdogService(container, watchdog);
        }

        public void Dispose()
        {
            Watchdog.ServiceEventPublisher().PublishServiceStopped();
            Watchdog.KernelLogger().Write(EventSeverity.Information, "stopped watchdog");
            _container.Dispose();
        }

        /// <summary>Counts the startup actions that the containers hand to the eager objects initializer.</summary>
        private sealed class CountingEagerObjectsInitializer : IEagerObjectsInitializer
        {
            private readonly IEagerObjectsInitializer _initializer;

            public CountingEagerObjectsInitializer(IEagerObjectsInitializer initializer)
            {
                _initializer = initializer;
            }

            public int Count { get; private set; }

            /// <summary>
            /// The wrapper increments Count after initialize returns, so an action that throws is
            /// not counted, and actions added but never run leave Count unchanged.
            /// </summary>
            public void Add(Action initialize)
            {
                _initializer.Add(() =>
                {
                    initialize();
                    Count++;
                });
            }
        }
    }
}

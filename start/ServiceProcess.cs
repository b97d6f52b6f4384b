/*
 * Starts one named service process inside this program and keeps it alive until disposed. Start
 * prepares the data folder and a root container, builds the matching common container and process
 * container on top of it, and only after both exist closes provider registration and logs the
 * start. The returned object holds the root and common containers so Dispose can log the stop and
 * tear them down, root first. Program uses this class for every process name except "watchdog".
 */
using System;
using System.IO;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Renvilia.Containers;
using Renvilia.Containers.Antiphishing;
using Renvilia.Containers.Antivirus;
using Renvilia.Containers.Ksn;
using Renvilia.Containers.Licensing;
using Renvilia.Containers.Updater;

namespace Renvilia.Start
{
    /// <summary>
    /// Does what the product's service host does for one process: the root container, its eager objects,
    /// the process's common container and the process container; Dispose() stops it.
    /// </summary>
    public sealed class ServiceProcess : IDisposable
    {
        /// <summary>
        /// Held only so Dispose can dispose the root container.
        /// </summary>
        private readonly ILiteContainer _container;

        private ServiceProcess(string name, ILiteContainer container, RenviliaOutprocServiceContainer commonContainer, object processContainer)
        {
            Name = name;
            _container = container;
            CommonContainer = commonContainer;
            ProcessContainer = processContainer;
        }

        public string Name { get; }

        public RenviliaOutprocServiceContainer CommonContainer { get; }

        /// <summary>
        /// Typed as object because the six process container classes are stored as they are;
        /// nothing in this file reads it after construction.
        /// </summary>
        public object ProcessContainer { get; }

        /// <summary>Starts the process in the data folder, which becomes the current folder.</summary>
        public static ServiceProcess Start(string name, string dataFolder)
        {
            // Creating a folder that already exists does nothing, so restarting with the same
            // folder works; setting the current folder afterwards makes relative paths used by
            // later code resolve inside the data folder.
            Directory.CreateDirectory(dataFolder);
            Directory.SetCurrentDirectory(dataFolder);
            // The process name is also the name given to the root container.
            var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer(name);
            var eagerObjectsInitializer = new EagerObjectsInitializer(container);
            RenviliaOutprocServiceContainer common;
            object processContainer;
            switch (name)
            {
                case "antivirus-scanner":
                    common = RenviliaAntivirusScannerContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer);
                    processContainer = new RenviliaAntivirusScannerContainer(container, eagerObjectsInitializer, common);
                    break;
                case "mailbox-scanner":
                    // Unlike the antivirus scanner's factory method, these take a third argument,
                    // passed as false for every process here.
                    common = RenviliaMailboxScannerContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer, false);
                    processContainer = new RenviliaMailboxScannerContainer(container, eagerObjectsInitializer, common);
                    break;
                case "antiphishing-scanner":
                    common = RenviliaAntiphishingScannerContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer, false);
                    processContainer = new RenviliaAntiphishingScannerContainer(container, eagerObjectsInitializer, common);
                    break;
                case "ksn":
                    common = KsnOutprocContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer, false);
                    processContainer = new KsnOutprocContainer(container, eagerObjectsInitializer, common);
                    break;
                case "updater":
                    common = UpdaterOutprocContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer, false);
                    processContainer = new UpdaterOutprocContainer(container, eagerObjectsInitializer, common);
                    break;
                case "licensing":
                    common = LicensingOutprocContainer.CreateCommonOutprocContainer(container, eagerObjectsInitializer, false);
                    processContainer = new LicensingOutprocContainer(container, eagerObjectsInitializer, common);
                    break;
                // This includes "watchdog", which is not listed here; Program sends that name to
                // WatchdogService instead.
                default:
                    throw new ArgumentException("Unknown process: " + name);
            }
            // Runs after the switch so that the common and process containers have both been built
            // on the root container before registration is closed.
            container.OnProvidersRegistrationIsComplete();
            common.ComponentLogger().Write(EventSeverity.Information, "started " + name);
            return new ServiceProcess(name, container, common, processContainer);
        }

        /// <summary>
        /// Logs through the common container first, while it is still alive, then disposes the root
        /// container and lastly the common one.
        /// </summary>
        public void Dispose()
        {
            CommonContainer.ComponentLogger().Write(EventSeverity.Information, "stopped " + Name);
            _container.Dispose();
            CommonContainer.Dispose();
        }
    }
}

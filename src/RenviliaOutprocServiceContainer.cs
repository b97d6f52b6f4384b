/*
 * Extends the common out-of-process service container with this product's services. It wires a
 * startup environment, an object store, a KSN path provider, a scanner-suspender test hook and
 * reactive-test logging. Several base hooks are overridden to route through these helpers.
 * Component loggers go through ReactiveTestsDefaultContainer, and the event log listener comes
 * from the startup environment container. The object store folder resolves to "store" under the
 * data path. Dispose releases only the startup environment container.
 */
namespace Renvilia.Containers
{
    using System;
    using System.Collections.Generic;
    using Common.Containers;
    using Common.Ksn;
    using Enterprise.Common;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Services.ServiceProcessManagement;
    using Enterprise.Configuration;
    using Enterprise.Containers;
    using Enterprise.Logging.TraceListeners;
    using Enterprise.ObjectStore;
    using Enterprise.Scanning.Antispam;
    using Configuration.SecurityForExchange;

    public sealed class RenviliaOutprocServiceContainer : CommonOutprocServiceContainer, IDisposable
    {
        private readonly Func<KpsnPathProvider> _kpsnPathProvider;
        private readonly ObjectStoreContainer _newObjectStoreContainer;
        private readonly Func<IResourceProvider, string> _extractUnhandledExceptionText;
        private readonly Func<bool> _scannerSuspenderEnabled;
        /// <summary>
        /// Owned by this container and disposed in Dispose.
        /// </summary>
        private readonly StartupEnvironmentContainer _startupEnvironmentContainer;

        public RenviliaOutprocServiceContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            Func<IResourceProvider, string> extractUnhandledExceptionText,
            string componentName,
            ProcessCrashHandlerGetter processCrashHandlerGetter,
            bool shouldWriteOnlyErrors,
            string categoryName = null,
            IEnumerable<Type> monitoredSubsetTypes = null,
            Func<IConfigurationManager, MemoryUsageLimitationPolicy> memoryUsageLimitationPolicyGetter = null,
            IEnumerable<Type> confidentialSettingNames = null)
            : base(container, eagerObjectsInitializer, componentName, processCrashHandlerGetter, shouldWriteOnlyErrors, categoryName, monitoredSubsetTypes, memoryUsageLimitationPolicyGetter, confidentialSettingNames)
        {
            _extractUnhandledExceptionText = extractUnhandledExceptionText;
            // Builds its events container through the given lambda, which receives the content
            // manager.
            _startupEnvironmentContainer = new StartupEnvironmentContainer(container, c => new Events.LoggerEventsContainer(c));
            // Passes GetObjectStoreFolder as a method group, so the folder is worked out by the
            // override below whenever the store container asks for it.
            _newObjectStoreContainer = new ObjectStoreContainer(container, GetObjectStoreFolder);
            _kpsnPathProvider = RegisterSingleton(() => new KpsnPathProvider());
            // The fallback lambda makes the flag default to false; the first lambda refers to this
            // same field.
            _scannerSuspenderEnabled = RegisterOverridableSingleton(() => _scannerSuspenderEnabled, () => false);
            ReactiveTestsDefaultContainer = new ReactiveTestsDefaultContainer(container);
            // The flag is read once, when the emulator singleton is first created, so later
            // changes to the flag do not reach that instance.
            TestScannerSuspender = RegisterSingleton(() => new TestScannerProblemsEmulater(_scannerSuspenderEnabled()));
            // Reuses the base ConfigurationManager factory rather than registering a second one.
            ServerInProfileWritableConfigurationManager = ConfigurationManager;
            // An empty type list, so no exception types are ignored by the memory log flusher.
            IgnoredForMemoryLogFlusherExceptions = RegisterSingleton<IEnumerable<Type>>(() => Type.EmptyTypes);
        }

        public ReactiveTestsDefaultContainer ReactiveTestsDefaultContainer { get; }
        public Func<TestScannerProblemsEmulater> TestScannerSuspender { get; }
        public Func<IConfigurationManager> ServerInProfileWritableConfigurationManager { get; }

        /// <summary>
        /// Each call builds a new provider, combining the given path with the shared
        /// KpsnPathProvider singleton.
        /// </summary>
        public KpsnOverridableKsnPathProvider CreateKpsnOverridableKsnPathProvider(string ksnDataPath)
        {
            return new KpsnOverridableKsnPathProvider(
                ksnDataPath,
                _kpsnPathProvider(),
                KsnProductInfo.Renvilia);
        }

        /// <summary>
        /// Disposes only the startup environment container; the other helpers are not released
        /// here.
        /// </summary>
        public void Dispose()
        {
            _startupEnvironmentContainer.Dispose();
        }

        protected override Func<IEnumerable<Type>> IgnoredForMemoryLogFlusherExceptions { get; }

        /// <summary>
        /// Loads deployment information on every call. For example, with Antispam installed the
        /// result is "bases\as\bases\", otherwise "bases\av\bases\".
        /// </summary>
        internal string GetKsnConfigurationFolder()
        {
            IRenviliaDeploymentInformation deploymentInformation = ConfigurationManager().Load<IRenviliaDeploymentInformation>();

            if (DeploymentInformationExtension.IsComponentInstalled(deploymentInformation, "Antispam"))
            {
                return "bases\\as\\bases\\";
            }

            return "bases\\av\\bases\\";
        }

        /// <summary>
        /// Uses the same Antispam check as GetKsnConfigurationFolder but returns the matching cache
        /// folder, "bases\as\cache\" or "bases\av\cache\".
        /// </summary>
        internal string GetKsnModuleCacheFolder()
        {
            IRenviliaDeploymentInformation deploymentInformation = ConfigurationManager().Load<IRenviliaDeploymentInformation>();

            if (DeploymentInformationExtension.IsComponentInstalled(deploymentInformation, "Antispam"))
            {
                return "bases\\as\\cache\\";
            }

            return "bases\\av\\cache\\";
        }

        /// <summary>
        /// Sends every generic component logger through the reactive-test wrapper, which ties
        /// logging to the reactive-test facade.
        /// </summary>
        protected override IComponentIdAwareComponentLogger<T> CreateComponentLogger<T>(string componentName)
        {
            return ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>(componentName);
        }

        protected override IProcessFailureEventSaver CreateProcessFailureEventSaver()
        {
            return new Watchdog.ProcessFailureEventSaver(ConfigurationManager());
        }

        protected override ITraceListener GetEventLogTraceListener()
        {
            return _startupEnvironmentContainer.AggregatedEventLogTraceListener();
        }

        protected override string GetObjectStoreFolder()
        {
            return DataPathResolver().Resolve("store");
        }

        protected override IObjectStore CreateObjectStore()
        {
            return _newObjectStoreContainer.ObjectStore();
        }

        /// <summary>
        /// Gives the logging interceptor a logger built by CreateComponentLogger for the same id.
        /// </summary>
        protected override IComponentLogger CreateNormalLoggerForLoggingInterceptor(string loggingComponentId)
        {
            return CreateComponentLogger(loggingComponentId);
        }

        protected override string GetUnhandledExceptionText()
        {
            // Hands the current resource provider to the caller-supplied function, so the text
            // follows the localized resources.
            return _extractUnhandledExceptionText(ResourceProvider());
        }
    }
}

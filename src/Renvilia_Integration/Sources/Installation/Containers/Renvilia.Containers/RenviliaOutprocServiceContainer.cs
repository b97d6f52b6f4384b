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
    using Enterprise.Configuration;
    using Enterprise.Containers;
    using Enterprise.Logging.TraceListeners;
    using Enterprise.ObjectStore;
    using Enterprise.Scanning.Antispam;
    using global::Configuration.SecurityForExchange;

    public sealed class RenviliaOutprocServiceContainer : CommonOutprocServiceContainer, IDisposable
    {
        private readonly Func<KpsnPathProvider> _kpsnPathProvider;
        private readonly ObjectStoreContainer _newObjectStoreContainer;
        private readonly Func<IResourceProvider, string> _extractUnhandledExceptionText;
        private readonly Func<bool> _scannerSuspenderEnabled;
        private readonly StartupEnvironmentContainer _startupEnvironmentContainer;

        public ReactiveTestsDefaultContainer ReactiveTestsDefaultContainer { get; }
        public Func<TestScannerProblemsEmulater> TestScannerSuspender { get; }
        public Func<IConfigurationManager> ServerInProfileWritableConfigurationManager { get; }

        public KpsnOverridableKsnPathProvider CreateKpsnOverridableKsnPathProvider(string ksnDataPath)
        {
            return new KpsnOverridableKsnPathProvider(
                ksnDataPath,
                _kpsnPathProvider(),
                KsnProductInfo.Renvilia);
        }

        public void Dispose()
        {
            _startupEnvironmentContainer.Dispose();
        }

        protected override Func<IEnumerable<Type>> IgnoredForMemoryLogFlusherExceptions { get; }

        internal string GetKsnConfigurationFolder()
        {
            IRenviliaDeploymentInformation deploymentInformation = ConfigurationManager().Load<IRenviliaDeploymentInformation>();

            if (DeploymentInformationExtension.IsComponentInstalled(deploymentInformation, "Antispam"))
            {
                return "bases\\as\\bases\\";
            }

            return "bases\\av\\bases\\";
        }

        internal string GetKsnModuleCacheFolder()
        {
            IRenviliaDeploymentInformation deploymentInformation = ConfigurationManager().Load<IRenviliaDeploymentInformation>();

            if (DeploymentInformationExtension.IsComponentInstalled(deploymentInformation, "Antispam"))
            {
                return "bases\\as\\cache\\";
            }

            return "bases\\av\\cache\\";
        }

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

        protected override IComponentLogger CreateNormalLoggerForLoggingInterceptor(string loggingComponentId)
        {
            return CreateComponentLogger(loggingComponentId);
        }

        protected override string GetUnhandledExceptionText()
        {
            return _extractUnhandledExceptionText(ResourceProvider());
        }
    }
}

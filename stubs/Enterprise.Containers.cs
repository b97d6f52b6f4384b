// Stand-in for the maker's Enterprise.Containers (not available here): a small working replacement of the outproc process base containers (configuration, logging, data folder, object store, jobs, services); engine containers stay plain.
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.Threading.TimePollingExecutor;

namespace Enterprise.Containers
{
    using Enterprise.Logging;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq.Expressions;
    using Enterprise.Common.Ksn;
    using Enterprise.Common;
    using Enterprise.Common.Aop;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Services;
    using Enterprise.Common.Services.ServiceProcessManagement;
    using Enterprise.Common.Threading;
    using Enterprise.Configuration;
    using Enterprise.Configuration.UpdateNotifications;
    using Enterprise.Logging.TraceListeners;
    using Enterprise.ObjectStore;

    public static class LicensingInfrastructureConfigHolderFactory
    {
        public static global::Enterprise.Configuration.InfrastructureConfigHolder Create(global::Common.Configuration.Resolvers.PathResolver installationPathResolver)
        {
            return new global::Enterprise.Configuration.InfrastructureConfigHolder();
        }

        public static global::Enterprise.Configuration.InfrastructureConfigHolder Create(global::Enterprise.Common.IPathResolver installationPathResolver)
        {
            return new global::Enterprise.Configuration.InfrastructureConfigHolder();
        }
    }

    public abstract class CommonOutprocServiceContainer : LiteContainerBase
    {
        protected CommonOutprocServiceContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            string componentName,
            ProcessCrashHandlerGetter processCrashHandlerGetter,
            bool shouldWriteOnlyErrors,
            string categoryName,
            IEnumerable<Type> monitoredSubsetTypes,
            Func<IConfigurationManager, MemoryUsageLimitationPolicy> memoryUsageLimitationPolicyGetter,
            IEnumerable<Type> confidentialSettingNames)
            : base(container)
        {
            SubsetUpdatingNotifier = RegisterSingleton(() => new SubsetUpdatingNotifier());
            ConfigurationManager = RegisterSingleton<IConfigurationManager>(() => new ConfigurationManager(SubsetUpdatingNotifier()));
            PersistenceManager = RegisterSingleton(() => new PersistenceManager(ConfigurationManager(), SubsetUpdatingNotifier()));
            ComponentLogger = RegisterSingleton<IComponentLogger>(() => CreateComponentLogger(componentName));
            DataPathResolver = RegisterSingleton(() => new DataPathResolver());
            ResourceProvider = RegisterSingleton<IResourceProvider>(() => new ResourceProvider());
            ObjectStore = RegisterSingleton(CreateObjectStore);
            JobExecuter = RegisterSingleton<IJobExecuter>(() => new JobExecuter());
            ServiceProvider = RegisterSingleton<IWcfServiceProvider>(() => new PublishedServicesProvider());
            SupportInformationLogger = RegisterSingleton<ISupportInformationLogger>(() => new SupportInformationLogger(ComponentLogger()));
            CurrentTimeProvider = RegisterSingleton<ICurrentTimeProvider>(() => new CurrentTimeProvider());
            ProductCulture = RegisterSingleton(() => CultureInfo.CurrentUICulture);
            ProcessFailureEventSaver = RegisterSingleton(CreateProcessFailureEventSaver);
            Infrastructure = new OutprocInfrastructure(ResourceProvider);
            Logging = new OutprocLogging(
                RegisterSingleton<IAspectApplier>(() => new AspectApplier()),
                RegisterSingleton(() => CreateNormalLoggerForLoggingInterceptor(componentName)),
                RegisterSingleton(() => new MemoryLogFlusher()));
            eagerObjectsInitializer.Add(() => AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                ComponentLogger().Write(EventSeverity.Critical, GetUnhandledExceptionText() + " " + args.ExceptionObject);
                ProcessFailureEventSaver().SaveFailureEvent();
            });
        }

        public Func<IConfigurationManager> ConfigurationManager { get; }
        public Func<SubsetUpdatingNotifier> SubsetUpdatingNotifier { get; }
        public Func<PersistenceManager> PersistenceManager { get; }
        public Func<IComponentLogger> ComponentLogger { get; }
        public Func<DataPathResolver> DataPathResolver { get; }
        public Func<IResourceProvider> ResourceProvider { get; }
        public Func<IObjectStore> ObjectStore { get; }
        public Func<IJobExecuter> JobExecuter { get; }
        public Func<IWcfServiceProvider> ServiceProvider { get; }
        public Func<ISupportInformationLogger> SupportInformationLogger { get; }
        public Func<ICurrentTimeProvider> CurrentTimeProvider { get; }
        public Func<CultureInfo> ProductCulture { get; }
        public Func<IProcessFailureEventSaver> ProcessFailureEventSaver { get; }
        public OutprocInfrastructure Infrastructure { get; }
        public OutprocLogging Logging { get; }

        protected abstract Func<IEnumerable<Type>> IgnoredForMemoryLogFlusherExceptions { get; }

        public IComponentIdAwareComponentLogger CreateComponentLogger(string componentName)
        {
            return new ComponentLogger(componentName);
        }

        protected abstract IComponentIdAwareComponentLogger<T> CreateComponentLogger<T>(string componentName) where T : struct;
        protected abstract IProcessFailureEventSaver CreateProcessFailureEventSaver();
        protected abstract ITraceListener GetEventLogTraceListener();
        protected abstract string GetObjectStoreFolder();
        protected abstract IObjectStore CreateObjectStore();
        protected abstract IComponentLogger CreateNormalLoggerForLoggingInterceptor(string loggingComponentId);
        protected abstract string GetUnhandledExceptionText();
    }

    public sealed class OutprocInfrastructure
    {
        public OutprocInfrastructure(Func<IResourceProvider> resourceProvider)
        {
            ResourceProvider = resourceProvider;
        }

        public Func<IResourceProvider> ResourceProvider { get; }
    }

    public sealed class OutprocLogging
    {
        public OutprocLogging(Func<IAspectApplier> loggingAspectApplier, Func<IComponentLogger> componentLogger, Func<MemoryLogFlusher> memoryLogFlusher)
        {
            LoggingAspectApplier = loggingAspectApplier;
            ComponentLogger = componentLogger;
            MemoryLogFlusher = memoryLogFlusher;
        }

        public Func<IAspectApplier> LoggingAspectApplier { get; }
        public Func<IComponentLogger> ComponentLogger { get; }
        public Func<MemoryLogFlusher> MemoryLogFlusher { get; }
    }

    public abstract class OutprocServiceLiteContainerBase<TCommonContainer> : LiteContainerBase
        where TCommonContainer : CommonOutprocServiceContainer
    {
        protected OutprocServiceLiteContainerBase(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, TCommonContainer commonOutprocContainer)
            : base(container)
        {
            EagerObjectsInitializer = eagerObjectsInitializer;
            CommonOutprocContainer = commonOutprocContainer;
        }

        protected IEagerObjectsInitializer EagerObjectsInitializer { get; }

        protected TCommonContainer CommonOutprocContainer { get; }

        protected Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(Expression<Func<Func<TInterface>>> member, Func<TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
        {
            return Container.RegisterSingleton<TInterface>(() =>
            {
                var created = createObject();
                configurePersistenceManager(CommonOutprocContainer.PersistenceManager(), created);
                return created;
            });
        }
    }

    public sealed class MemoryLogFlusher
    {
    }
}

namespace Enterprise.Containers
{
    public sealed class CommonOutprocServiceFacadeContainer
    {
        public CommonOutprocServiceFacadeContainer(Common.LiteContainer.ILiteContainerContentManager container, Common.LiteContainer.EagerInitialization.IEagerObjectsInitializer eagerObjectsInitializer, System.Func<Common.Threading.IJobExecuter> value1, System.Func<Common.Threading.IDelayedJobExecuter> value2, System.Func<Common.ICurrentTimeProvider> currentTimeProvider, System.Func<ITimeoutingExecuter> value3, System.Func<Configuration.IConfigurationManager> value4, System.Func<Common.Logging.IComponentLogger<Common.Services.ServiceProcessManagement.ScannerFallbackModeEvents>> value5, System.Func<Common.Logging.IComponentLogger<Common.Services.ServiceProcessManagement.ProcessServiceInstanceControllerEvents>> func1, System.Func<Common.Logging.IComponentLogger<Common.Services.ServiceProcessManagement.ProcessLifeCycleEvents>> func2, System.Func<object> value6, System.Func<Common.Threading.IReadWriteGuard> serviceStartDuringUpdateBlocker, System.Func<ICrashDumpCreator> value7, System.Func<Common.Aop.NoAspectApplier> value8, string componentName, string serviceExecutableName, Common.Services.ServiceProcessManagement.CommonOutprocServiceFacadeSettings settings, System.Func<Common.Services.ServiceProcessManagement.MemoryUsageLimitationPolicy> getMemoryUsageLimitationPolicy, System.Func<Common.Logging.ISupportInformationLogger> value9, System.Func<Common.Services.ServiceProcessManagement.OutprocTimeoutBehaviour> timeoutTerminationMode, System.Func<Configuration.IGuard> serviceStartGuard, System.Func<object> value10, string v1, bool createDumpOfParentServiceOnHang, bool createDumpIfServiceIsStoppingTooLong, System.Func<Common.Ksn.ISpecificComponentFailureStatisticsSender> failureStatisticsSender, System.Func<global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory>> value11, System.Func<Common.IProcessFailureEventSaver> value12, string v2)
        {
        }

        public object FallbackManager()
        {
            return default;
        }

        public object GetServicePool<T>(bool v)
        {
            return default;
        }

        public Common.Services.ServiceProcessManagement.IProcessServiceInstanceController ServiceInstanceController()
        {
            return default;
        }

        public object ServiceOutprocControllerWithState()
        {
            return default;
        }
    }
}

// Stand-in for the maker's Common.Containers (not available here): a small working replacement of the startup environment (event catalogue, event-log trace listener, the start-up subsets of the data folder), of the common container (strings, time, cultures, paths, product version) and of the optional-container loader.
using System;
using Enterprise.Common.LiteContainer;
using System.Collections.Generic;
using System.Globalization;
using ClusterAwareness.Interfaces;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Common.Containers
{
    using System;
    using System.Linq;
    using global::Common.Logging;
    using global::Configuration.SecurityForExchange;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Configuration.Subsets.Miscellaneous;
    using Enterprise.Logging.TraceListeners;

    public interface ILoggerEventsContainer
    {
        Func<EventRegistry> LoggerEventRegistry { get; }

        Func<CategoryCodeLookuper> LoggerCategoryCodesLookuper { get; }
    }

    public abstract class LoggerEventsContainerBase
    {
        public Func<EventRegistry> LoggerEventRegistry { get; protected set; }

        public Func<CategoryCodeLookuper> LoggerCategoryCodesLookuper { get; protected set; }

        protected static LogEventSettings[] GetWatchdogAndInterceptorsCommonConfigurationEvents()
        {
            return new LogEventSettings[0];
        }

        protected static LogEventSettings[] GetWatchdogAndInterceptorsCommonAntivirusTransportAgentEvents()
        {
            return new LogEventSettings[0];
        }

        protected static LogEventSettings[] GetWatchdogAndInterceptorsCommonAntivirusMailboxAgentEvents()
        {
            return new LogEventSettings[0];
        }

        protected static LogEventSettings[] GetWatchdogAndInterceptorsCommonAntispamTransportAgentEvents()
        {
            return new LogEventSettings[0];
        }

        protected static Func<CategoryCodeLookuper> CreateLoggerCategoryCodesLookuper(ILiteContainerContentManager container)
        {
            return container.RegisterSingleton(() => new CategoryCodeLookuper());
        }
    }

    /// <summary>What every process of the product starts with: the event catalogue, the common container and the start-up settings read from the data folder.</summary>
    public sealed class StartupEnvironmentContainer : IDisposable
    {
        public StartupEnvironmentContainer(ILiteContainerContentManager container, Func<ILiteContainerContentManager, ILoggerEventsContainer> createLoggerEventsContainer)
        {
            LoggerEventsContainer = createLoggerEventsContainer(container);
            AggregatedEventLogTraceListener = container.RegisterSingleton<ITraceListener>(() => new ConsoleTraceListener("EventLog"));
            CommonContainer = new CommonContainer(container);
            var startupConfiguration = container.RegisterSingleton<IConfigurationManager>(() => new ConfigurationManager(new SubsetUpdatingNotifier()));
            DeploymentInformation = container.RegisterSingleton(() => startupConfiguration().Load<IRenviliaDeploymentInformation>());
            DebuggingSettings = container.RegisterSingleton(() => startupConfiguration().Load<IDebuggingSettings>());
            ActiveDirectoryDomainControllerSubset = container.RegisterSingleton(() => startupConfiguration().Load<global::Common.ActiveDirectory.IActiveDirectoryDomainControllerSubset>());
            EmergencyLogger = container.RegisterSingleton<Enterprise.Common.Logging.ILogger>(() => new Enterprise.Common.Logging.ConsoleLogger("Emergency"));
            StartupEnvironmentLogger = container.RegisterSingleton<Enterprise.Common.Logging.ILogger>(() => new Enterprise.Common.Logging.ConsoleLogger("StartupEnvironment"));
        }

        public ILoggerEventsContainer LoggerEventsContainer { get; }

        public Func<ITraceListener> AggregatedEventLogTraceListener { get; }

        public CommonContainer CommonContainer { get; }

        public Func<IRenviliaDeploymentInformation> DeploymentInformation { get; }

        public Func<IDebuggingSettings> DebuggingSettings { get; }

        public Func<global::Common.ActiveDirectory.IActiveDirectoryDomainControllerSubset> ActiveDirectoryDomainControllerSubset { get; }

        public Func<Enterprise.Common.Logging.ILogger> EmergencyLogger { get; }

        public Func<Enterprise.Common.Logging.ILogger> StartupEnvironmentLogger { get; }

        public void Dispose()
        {
        }
    }

    public static class OptionalContainerLoader
    {
        /// <summary>Creates the named container when an assembly of the process holds it; otherwise does nothing.</summary>
        public static object Load(string typeName, params object[] arguments)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
            return type == null ? null : Activator.CreateInstance(type, arguments);
        }
    }
}

namespace Common.Containers
{
    /// <summary>Emulates scanner problems in tests when it is enabled; plain here.</summary>
    public sealed class TestScannerProblemsEmulater
    {
        public TestScannerProblemsEmulater(bool isEnabled)
        {
        }
    }
}

namespace Common.Containers
{
    public class SettingsContainer
    {
        public IEnumerable<ContainedSetting> ContainedSettings { get; set; } = new List<ContainedSetting>();

        public object GetPersistedPropertiesNames()
        {
            return default;
        }

        public void SetDefaultSettings(SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public sealed class ContainedSetting
    {
        public string Domain { get; set; }
    }
}

namespace Common.Containers
{
    /// <summary>The services every process of the product shares: strings, time, cultures, paths, the product version.</summary>
    public class CommonContainer : LiteContainerBase
    {
        public CommonContainer(ILiteContainerContentManager container, global::Enterprise.Common.LiteContainer.EagerInitialization.IEagerObjectsInitializer eagerObjectsInitializer, bool option)
            : this(container)
        {
        }

        public CommonContainer(ILiteContainerContentManager container)
            : base(container)
        {
            ResourceProvider = container.RegisterSingleton<IResourceProvider>(() => new ResourceProvider());
            CurrentTimeProvider = container.RegisterSingleton<ICurrentTimeProvider>(() => new CurrentTimeProvider());
            RegionalSettingsCulture = () => CultureInfo.InvariantCulture;
            UiCulture = () => CultureInfo.InvariantCulture;
            InstallationPath = () => Environment.CurrentDirectory;
            InstallationPathResolver = container.RegisterSingleton<IPathResolver>(() => new DataPathResolver());
            ProductVersion = () => typeof(CommonContainer).Assembly.GetName().Version;
            XmlSerializerProvider = container.RegisterSingleton<global::Enterprise.Common.XmlSerialization.IXmlSerializerProvider>(() => new global::Enterprise.Common.XmlSerialization.XmlSerializerProvider());
            ExecutionContextManager = container.RegisterSingleton<object>(() => null);
            ShutdownEvent = container.RegisterSingleton<object>(() => null);
            LogFileTimeSeriesLogCountWatcher = container.RegisterSingleton<object>(() => null);
            KsnStatisticsCronIntervalProvider = container.RegisterSingleton(() => new IntervalOrEventTrigger(TimeSpan.FromDays(1), null));
            UpdatesCronIntervalProvider = container.RegisterSingleton(() => new IntervalOrEventTrigger(TimeSpan.FromDays(1), null));
        }

        public Func<IResourceProvider> ResourceProvider { get; }
        public Func<ICurrentTimeProvider> CurrentTimeProvider { get; }
        public Func<CultureInfo> RegionalSettingsCulture { get; }
        public Func<CultureInfo> UiCulture { get; }
        public Func<string> InstallationPath { get; }
        public Func<IPathResolver> InstallationPathResolver { get; }
        public Func<Version> ProductVersion { get; }
        public Func<global::Enterprise.Common.XmlSerialization.IXmlSerializerProvider> XmlSerializerProvider { get; }
        public Func<object> ExecutionContextManager { get; }
        public Func<object> ShutdownEvent { get; }
        public Func<object> LogFileTimeSeriesLogCountWatcher { get; }
        public Func<IntervalOrEventTrigger> KsnStatisticsCronIntervalProvider { get; }
        public Func<IntervalOrEventTrigger> UpdatesCronIntervalProvider { get; }

        public CommonServices CommonServices()
        {
            return new CommonServices();
        }
    }
}

namespace Common.Containers
{
    /// <summary>Hands an object to its initialization before handing it on.</summary>
    public static class InlineInitializer
    {
        public static T Initialize<T>(T instance, System.Action<T> initialize)
        {
            initialize(instance);
            return instance;
        }
    }

    public static class InlineInitializerExtensions
    {
        public static T Initialize<T>(this T instance, System.Action<T> initialize)
        {
            return InlineInitializer.Initialize(instance, initialize);
        }

        public static T InlineInitialize<T>(this T instance, System.Action<T> initialize)
        {
            return InlineInitializer.Initialize(instance, initialize);
        }
    }
}

namespace Common.Containers
{
    using System;
    using Enterprise.Common.Logging;

    /// <summary>A client of the watchdog of a server: its services come from the provider for that server (in this process, the ones published here).</summary>
    public abstract class CommonWatchdogClientContainerBase : Enterprise.Common.LiteContainer.LiteContainerBase
    {
        protected CommonWatchdogClientContainerBase(Enterprise.Common.LiteContainer.ILiteContainerContentManager container, StartupEnvironmentContainer startupContainer, string serverName, int servicesPort)
            : base(container)
        {
            StartupContainer = startupContainer;
            RemoteServiceProvider = container.RegisterSingleton<Enterprise.Configuration.IProvider>(() => new Enterprise.Common.Services.PublishedServicesProvider());
        }

        public StartupEnvironmentContainer StartupContainer { get; }

        public Func<Enterprise.Configuration.IProvider> RemoteServiceProvider { get; }

        protected abstract Func<IComponentLogger> ObjectStoreComponentLogger { get; }

        protected abstract string GetDataFolderPath();
    }
}

namespace Common.Containers
{
    public static class AntivirusContainer
    {
        public static object UniqueNumberProvider { get; set; }
    }
}

namespace Common.Containers
{
    using System;
    using System.Linq.Expressions;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Configuration;
    using Enterprise.Configuration.UpdateNotifications;

    /// <summary>Registers objects whose persisted properties the persistence manager keeps current.</summary>
    public static class ContainerUtilities
    {
        public static Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(ILiteContainerContentManager container, Func<SubsetTypeManager> subsetTypeManager, Func<SubsetTypeManager> subsetTypeProvider,
            Func<IConfigurationManager> configurationManager, Func<ISubsetUpdatesEventSource> subsetUpdatesEventSource, Func<TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
        {
            return container.RegisterSingleton<TInterface>(() =>
            {
                var created = createObject();
                configurePersistenceManager(new PersistenceManager(configurationManager(), subsetUpdatesEventSource()), created);
                return created;
            });
        }

        public static Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(ILiteContainerContentManager container, Func<SubsetTypeManager> subsetTypeManager, Func<SubsetTypeManager> subsetTypeProvider,
            Func<IConfigurationManager> configurationManager, Func<ISubsetUpdatesEventSource> subsetUpdatesEventSource, Expression<Func<Func<TInterface>>> member,
            Func<IPersistenceManager, TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
        {
            return container.RegisterOverridableSingleton<TInterface>(member, () =>
            {
                var persistenceManager = new PersistenceManager(configurationManager(), subsetUpdatesEventSource());
                var created = createObject(persistenceManager);
                configurePersistenceManager(persistenceManager, created);
                return created;
            });
        }
    }
}

namespace Common.Containers
{
    public class CommonServices
    {
        public IFormatProvider FormatProvider { get; set; }

        public ICurrentTimeProvider CurrentTimeProvider { get; set; }
    }
}

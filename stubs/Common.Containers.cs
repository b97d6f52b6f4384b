// Stand-in for the maker's Common.Containers (not available here): a small working replacement of the startup environment (event catalogue, event-log trace listener) and of the optional-container loader.
using System.Collections.Generic;
using System.Globalization;
using ClusterAwareness.Interfaces;
using Common.Statistics;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.UpdateNotifications;
using InterceptorContext;

namespace Common.Containers
{
    using System;
    using System.Linq;
    using global::Common.Logging;
    using Enterprise.Common.LiteContainer;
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

    public sealed class StartupEnvironmentContainer : IDisposable
    {
        public StartupEnvironmentContainer(ILiteContainerContentManager container, Func<ILiteContainerContentManager, ILoggerEventsContainer> createLoggerEventsContainer)
        {
            LoggerEventsContainer = createLoggerEventsContainer(container);
            AggregatedEventLogTraceListener = container.RegisterSingleton<ITraceListener>(() => new ConsoleTraceListener("EventLog"));
        }

        public ILoggerEventsContainer LoggerEventsContainer { get; }

        public Func<ITraceListener> AggregatedEventLogTraceListener { get; }
        public CommonContainer CommonContainer { get; set; }

        public void Dispose()
        {
        }

        public object ActiveDirectoryDomainControllerSubset()
        {
            return default;
        }

        public object DebuggingSettings()
        {
            return default;
        }

        public IDeploymentInformation DeploymentInformation()
        {
            return default;
        }

        public Enterprise.Common.Logging.ILogger EmergencyLogger()
        {
            return default;
        }

        public object StartupEnvironmentLogger()
        {
            return default;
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
        public IEnumerable<object> ContainedSettings { get; set; }
    }
}

namespace Common.Containers
{
    public class CommonContainer
    {
        public object Proxy { get; set; }
        public object ProxyFactory { get; set; }
        public object DeferredCallback { get; set; }
        public object BinaryConverter { get; set; }
        public object ObjectFactory { get; set; }

        public ICurrentTimeProvider CurrentTimeProvider()
        {
            return default;
        }

        public object ExecutionContextManager()
        {
            return default;
        }

        public object InstallationPath()
        {
            return default;
        }

        public object InstallationPathResolver()
        {
            return default;
        }

        public IntervalOrEventTrigger KsnStatisticsCronIntervalProvider()
        {
            return default;
        }

        public object LogFileTimeSeriesLogCountWatcher()
        {
            return default;
        }

        public object ProductVersion()
        {
            return default;
        }

        public object RegionalSettingsCulture()
        {
            return default;
        }

        public IResourceProvider ResourceProvider()
        {
            return default;
        }

        public object ShutdownEvent()
        {
            return default;
        }

        public CultureInfo UiCulture()
        {
            return default;
        }

        public IntervalOrEventTrigger UpdatesCronIntervalProvider()
        {
            return default;
        }

        public object XmlSerializerProvider()
        {
            return default;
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
}

namespace Common.Containers
{
    using System;
    using Enterprise.Common.Logging;

    public abstract class CommonWatchdogClientContainerBase
    {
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
    using Enterprise.Common.Services.ServiceProcessManagement;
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

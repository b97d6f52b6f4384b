// Stand-in for the maker's Common.Containers (not available here): a small working replacement of the startup environment (event catalogue, event-log trace listener) and of the optional-container loader.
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
    }
}

namespace Common.Containers
{
    public class CommonContainer
    {
    }
}

namespace Common.Containers
{
    public static class InlineInitializer
    {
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
    }
}

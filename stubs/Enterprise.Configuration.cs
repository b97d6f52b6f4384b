// Stand-in for the maker's Enterprise.Configuration (not available here): a small working replacement; each subset interface is served by one property bag and kept as config/<subset type>.json in the data folder; the audit helpers, the licensing change logger and the subsets' difference provider work on that property bag; the mirror update starter starts the task it was given.
using BusinessRules.Antispam.Statistics;
using BusinessRules.Antivirus.AttachmentFiltering;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using Common.Configuration.SubsetsInformation;
using Common.Logging;
using Common.Notifications;
using Common.Services;
using Common.UserScanExclusion;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Mailing;
using Enterprise.Common.Threading;
using Enterprise.Common;
using Enterprise.Configuration.Transport;
using Enterprise.Configuration.Validation;
using Enterprise.Containers;
using Enterprise.Ksc.Integration.Interfaces;
using Statistics;
using Updater.BusinessRules.SecurityForExchange;

namespace Enterprise.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Linq;
    using System.Text.Json;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Configuration.Persistence;
    using Enterprise.Configuration.Storage;
    using Enterprise.Configuration.UpdateNotifications;

    public interface IDisposableServiceProvider : IProvider
    {
    }

    public class SyncPersistenceManager : IBuildingPersistenceManager, IInitializedPersistenceManagerConfigurator, global::Enterprise.Ui.Mmc.Presentation.TaskManaging.ITaskLifetimeManager
    {
        public SyncPersistenceManager(ISynchronizationContext synchronizationContext, ISubsetTypeManager subsetTypeManager, ISubsetValidator subsetValidator, IConfigurationManager storage, ISubsetUpdatesEventSource subsetUpdatesEventSource, IComponentLogger componentLogger)
        {
        }

        public SyncPersistenceManager(ISynchronizationContext synchronizationContext, SubsetTypeManager subsetTypeManager1, SubsetTypeManager subsetTypeManager2, IConfigurationManager configurationManager, ISubsetUpdatesEventSource subsetUpdatesEventSource, object settingsContainer, object v, IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }

        public SyncPersistenceManager(ISynchronizationContext synchronizationContext, SubsetTypeManager subsetTypeManager1, SubsetTypeManager subsetTypeManager2, IConfigurationManager configurationManager, SubsetUpdatingNotifier subsetUpdatingNotifier, object viewModel, PropertyInfo[] persistedProperties)
        {
        }

        public void AddProperty(object target, PropertyInfo property)
        {
        }

        public void LoadFromStorage(bool v)
        {
        }

        public IInitializedPersistenceManagerConfigurator Initialize(object target)
        {
            return this;
        }

        public object OpStatus { get; set; }
    }

    public class InfrastructureConfigHolder
    {
        public global::Enterprise.AI.Interfaces.InfrastructureConfig InfrastructureConfig { get; set; }
    }

    public interface IHandler<TIn, TOut>
    {
    }

    public interface IConfigurationLoader
    {
        T Load<T>();
    }

    internal static class ConfigurationLoaderByType
    {
        /// <summary>Load&lt;T&gt; for a subset type known only at run time.</summary>
        public static object Load(IConfigurationLoader loader, Type subsetType)
        {
            return typeof(IConfigurationLoader).GetMethod(nameof(IConfigurationLoader.Load)).MakeGenericMethod(subsetType).Invoke(loader, null);
        }
    }

    public interface IConfigurationManager : IConfigurationLoader, global::BusinessRules.Notifications.IScheduleWriteAccess
    {
        void Save<T>(T subset) where T : class;

        void Modify<T>(Action<T> modify) where T : class;
        T Load<T>(object context, bool useCache, bool throwIfMissing);
    }

    public sealed class ConfigurationManager : IConfigurationManager
    {
        private readonly string _folder;
        private readonly ISubsetUpdatedEventRaiser _notifier;
        private readonly global::Enterprise.Configuration.Storage.ISubsetStorageFactory _subsetStorageFactory;

        public ConfigurationManager(global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser notifier)
        {
            _folder = Path.GetFullPath("config");
            _notifier = notifier;
        }

        public ConfigurationManager(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, global::Enterprise.Configuration.Cryptography.ICryptographyCodecProvider cryptographyCodecProvider, ISubsetLoader subsetLoader, global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.Storage.ISubsetStorageFactory subsetStorageFactoryResolverAdapter, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
            : this(subsetUpdatingNotifier)
        {
            _subsetStorageFactory = subsetStorageFactoryResolverAdapter;
        }

        public ConfigurationManager(global::Enterprise.Common.Logging.IComponentLogger componentLogger, global::Enterprise.Configuration.Cryptography.ICryptographyCodecProvider cryptographyCodecProvider, ISubsetLoader subsetLoader, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.Storage.ISubsetStorageFactory subsetStorageFactoryResolverAdapter, ISubsetUpdatedEventRaiser eventRaiser, ISubsetTypeManager subsetTypeManager, Type[] types)
            : this(componentLogger, cryptographyCodecProvider, subsetLoader, xmlSubsetSerializerProvider, subsetStorageFactoryResolverAdapter, eventRaiser, subsetTypeManager)
        {
        }

        public T Load<T>()
        {
            return (T)Load(typeof(T));
        }

        public T Load<T>(object context, bool useCache, bool throwIfMissing)
        {
            return Load<T>();
        }

        public object Load(Type subsetType)
        {
            var hardcodedSubset = _subsetStorageFactory?.FindSubset(subsetType);
            if (hardcodedSubset != null)
            {
                return hardcodedSubset;
            }
            var file = FileOf(subsetType);
            var values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
            return SubsetProxy.Create(subsetType, values);
        }

        public void Save<T>(T subset) where T : class
        {
            var subsetType = typeof(T);
            Directory.CreateDirectory(_folder);
            // A reader sees the old file or the new one, never a partly written one.
            var temporaryFile = FileOf(subsetType) + "." + Guid.NewGuid().ToString("N");
            File.WriteAllText(temporaryFile, SubsetProxy.ToJson(subsetType, subset));
            File.Move(temporaryFile, FileOf(subsetType), true);
            _notifier.Notify(subsetType, subset);
        }

        public void Modify<T>(Action<T> modify) where T : class
        {
            var subset = Load<T>();
            modify(subset);
            Save(subset);
        }

        private string FileOf(Type subsetType)
        {
            return Path.Combine(_folder, subsetType.Name + ".json");
        }
    }

    /// <summary>The property bag behind every subset interface.</summary>
    public class SubsetProxy : DispatchProxy
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private Dictionary<string, JsonElement> _stored;
        private Type _subsetType;

        public static object Create(Type subsetType, Dictionary<string, JsonElement> stored)
        {
            var proxy = DispatchProxy.Create(subsetType, typeof(SubsetProxy));
            ((SubsetProxy)proxy)._stored = stored;
            ((SubsetProxy)proxy)._subsetType = subsetType;
            return proxy;
        }

        public static object Parse(Type subsetType, string json)
        {
            return Create(subsetType, JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json));
        }

        public static string ToJson(Type subsetType, object subset)
        {
            var values = new Dictionary<string, object>();
            foreach (var property in Properties(subsetType))
            {
                values[property.Name] = property.GetValue(subset);
            }
            return JsonSerializer.Serialize(values);
        }

        public static Type TypeOf(object subset)
        {
            return ((SubsetProxy)subset)._subsetType;
        }

        public static IEnumerable<PropertyInfo> Properties(Type subsetType)
        {
            var seen = new HashSet<string>();
            foreach (var type in new[] { subsetType }.Concat(subsetType.GetInterfaces()))
            {
                foreach (var property in type.GetProperties())
                {
                    if (property.GetIndexParameters().Length == 0 && seen.Add(property.Name))
                    {
                        yield return property;
                    }
                }
            }
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var name = targetMethod.Name;
            if (name.StartsWith("set_", StringComparison.Ordinal))
            {
                _values[name.Substring(4)] = args[0];
                return null;
            }
            var returnType = targetMethod.ReturnType;
            if (!name.StartsWith("get_", StringComparison.Ordinal))
            {
                return returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
            }
            name = name.Substring(4);
            object value;
            if (!_values.TryGetValue(name, out value))
            {
                JsonElement element;
                value = _stored.TryGetValue(name, out element)
                    ? FromJson(element, returnType)
                    : DefaultValue(returnType);
                _values[name] = value;
            }
            return value;
        }

        /// <summary>Nested subset objects, alone or in a list, are property bags too.</summary>
        private static object FromJson(JsonElement element, Type type)
        {
            if (type.IsInterface && element.ValueKind == JsonValueKind.Object)
            {
                return Create(type, element.Deserialize<Dictionary<string, JsonElement>>());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && type.GetGenericArguments()[0].IsInterface && element.ValueKind == JsonValueKind.Array)
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var item in element.EnumerateArray())
                {
                    list.Add(FromJson(item, type.GetGenericArguments()[0]));
                }
                return list;
            }
            return element.Deserialize(type);
        }

        private static object DefaultValue(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type != typeof(string) && !type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            return null;
        }
    }
    /// <summary>Hands every call to the configuration manager it wraps.</summary>
    public abstract class ConfigurationManagerDecorator : IConfigurationManager
    {
        private readonly Lazy<IConfigurationManager> _inner;

        protected ConfigurationManagerDecorator(IConfigurationManager inner)
        {
            _inner = new Lazy<IConfigurationManager>(() => inner);
        }

        /// <summary>The wrapped manager is created when first used.</summary>
        protected ConfigurationManagerDecorator(Func<IConfigurationManager> createInner)
        {
            _inner = new Lazy<IConfigurationManager>(createInner);
        }

        protected IConfigurationManager Inner
        {
            get { return _inner.Value; }
        }

        public T Load<T>()
        {
            return Inner.Load<T>();
        }

        public T Load<T>(object context, bool useCache, bool throwIfMissing)
        {
            return Inner.Load<T>(context, useCache, throwIfMissing);
        }

        public void Save<T>(T subset) where T : class
        {
            Inner.Save(subset);
        }

        public void Modify<T>(Action<T> modify) where T : class
        {
            Inner.Modify(modify);
        }
    }

    public static class ConfigurationManagerExtensions
    {
        public static void ForceModify<T>(this IConfigurationManager configurationManager, Action<T> modify) where T : class
        {
            configurationManager.Modify(modify);
        }
    }

    /// <summary>A subset that records who saved it last.</summary>
    public interface IAuditDataHolder
    {
        string AuditDataUserLogin { get; set; }
    }

    public static class AuditDataHolderExtensions
    {
        public static IAuditDataHolder CastSubsetToAuditDataHolder(this object subset)
        {
            return (IAuditDataHolder)subset;
        }
    }

    public sealed class UserChangedLicensingEventLogger
    {
        private readonly string _subsystemName;
        private readonly IResourceProvider _resourceProvider;
        private readonly IEventLogLogger _eventLog;

        public UserChangedLicensingEventLogger(string subsystemName, IResourceProvider resourceProvider, IEventLogLogger eventLog, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> eventsNotifier)
        {
            _subsystemName = subsystemName;
            _resourceProvider = resourceProvider;
            _eventLog = eventLog;
        }

        public void LogLicenseWasChangedByUser(string userLogin)
        {
            _eventLog.WriteEntry(_subsystemName, EventSeverity.Information, 0, _resourceProvider.GetString("Licensing_LicenseWasChangedByUser") + ": " + userLogin);
        }
    }

    public interface ICollectionItemDescriber
    {
        string GetIdentifier(object item);

        string GetHumanReadableName(object item);
    }

    /// <summary>Describes a scheduled task item by the name of its type and its identifier.</summary>
    public sealed class TaskDescriber : ICollectionItemDescriber
    {
        public string GetIdentifier(object item)
        {
            return (item as global::Enterprise.Configuration.Subsets.IIdentifiable)?.Id;
        }

        public string GetHumanReadableName(object item)
        {
            return item.GetType().Name;
        }
    }

    public interface ISubsetsDifferenceProvider
    {
        IEnumerable<string> GetDifferences(Type subsetType, object oldSubset, object newSubset);
    }

    public abstract class SubsetsDifferenceProviderFactoryBase
    {
        private readonly IResourceProvider _resourceProvider;

        protected SubsetsDifferenceProviderFactoryBase(ISubsetTypeManager typeManager, IXmlSubsetSerializerProvider serializerProvider, IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
        }

        public ISubsetsDifferenceProvider CreateSubsetsDifferenceProvider()
        {
            return new SubsetsDifferenceProvider(GetSpecialCollectionPropertyFormatters(), GetProductIdentifiableItemDescribers());
        }

        protected abstract Dictionary<PropertyInfo, Func<object, string>> GetSpecialCollectionPropertyFormatters();

        protected abstract Dictionary<Type, ICollectionItemDescriber> GetProductIdentifiableItemDescribers();

        protected string FormatFileRecognizerFileType(uint fileType)
        {
            return _resourceProvider.GetString("FileRecognizerFileType_" + fileType);
        }

        /// <summary>Lists the properties whose values differ, items of collections formatted or described as the product says.</summary>
        private sealed class SubsetsDifferenceProvider : ISubsetsDifferenceProvider
        {
            private readonly Dictionary<PropertyInfo, Func<object, string>> _formatters;
            private readonly Dictionary<Type, ICollectionItemDescriber> _describers;

            public SubsetsDifferenceProvider(Dictionary<PropertyInfo, Func<object, string>> formatters, Dictionary<Type, ICollectionItemDescriber> describers)
            {
                _formatters = formatters;
                _describers = describers;
            }

            public IEnumerable<string> GetDifferences(Type subsetType, object oldSubset, object newSubset)
            {
                foreach (var property in SubsetProxy.Properties(subsetType))
                {
                    var oldValue = oldSubset == null ? string.Empty : Format(property, property.GetValue(oldSubset));
                    var newValue = Format(property, property.GetValue(newSubset));
                    if (oldValue != newValue)
                    {
                        yield return property.Name + ": " + oldValue + " -> " + newValue;
                    }
                }
            }

            private string Format(PropertyInfo property, object value)
            {
                if (value is string || !(value is System.Collections.IEnumerable))
                {
                    return Describe(value);
                }
                Func<object, string> formatter;
                var format = _formatters.TryGetValue(property, out formatter) ? formatter : Describe;
                return "[" + string.Join(", ", ((System.Collections.IEnumerable)value).Cast<object>().Select(format)) + "]";
            }

            private string Describe(object item)
            {
                var describer = item == null ? null : _describers.FirstOrDefault(pair => pair.Key.IsInstanceOfType(item)).Value;
                return describer == null ? Convert.ToString(item) : describer.GetHumanReadableName(item) + " " + describer.GetIdentifier(item);
            }
        }
    }
}

namespace Enterprise.Configuration.UpdateNotifications
{
    using System;

    /// <summary>Raised after a subset is saved: its type and its new value.</summary>
    public sealed class SubsetUpdatingNotifier : ISubsetUpdatesEventSource, ISubsetUpdatedEventRaiser
    {
        public event Action<Type, object> SubsetUpdated;

        public void Notify(Type subsetType, object subset)
        {
            SubsetUpdated?.Invoke(subsetType, subset);
        }

        public void RaiseSubsetUpdatedEvent(Type type)
        {
        }
    }
}

namespace Enterprise.Configuration
{
    public class ComponentsRetranslationConfiguration
    {
        public ComponentsRetranslationConfiguration(string[] strings)
        {
        }

        public ComponentsRetranslationConfiguration(string[] strings, System.TimeSpan timeSpan) : this(strings)
        {
        }
    }

    public interface IGuard
    {
    }

    public class UpdaterFacadeContainer
    {
        public UpdaterFacadeContainer(ILiteContainerContentManager container, CommonOutprocServiceFacadeContainer outprocServiceFacadeContainer, System.Func<Common.Logging.ISupportInformationLogger> value)
        {
        }

        public global::Enterprise.UpdaterFacade.UpdaterServices.IBasesInformationService BasesInformationService()
        {
            return default;
        }

        public global::Enterprise.UpdaterFacade.UpdaterServices.IUpdaterService UpdaterService()
        {
            return default;
        }
    }
}

namespace Enterprise.Configuration
{
    public class PersistedValueHolder<T>
    {
        public PersistedValueHolder(IAntivirusExclusionSettings3 antivirusExclusionSettings3)
        {
        }

        public PersistedValueHolder(IAttachmentFilteringSettings4 attachmentFilteringSettings4)
        {
        }

        public PersistedValueHolder(IBulkMessagesFilteringSettings bulkMessagesFilteringSettings)
        {
        }

        public PersistedValueHolder(IAntispamWhitelistSettings2 antispamWhitelistSettings2)
        {
        }

        public object Value { get; set; }
    }
}

namespace Enterprise.Configuration
{
    public class SubsetTypeManager : global::Enterprise.Configuration.Persistence.ISubsetTypeManager, global::Enterprise.Configuration.Validation.ISubsetValidator, global::Ui.Mmc.Implementation.Controls.AdObjectsEditableList.IObjectCreator
    {
        /// <summary>A subset with its default values.</summary>
        public T CreateObject<T>() where T : class
        {
            return typeof(T).IsInterface
                ? (T)SubsetProxy.Create(typeof(T), new System.Collections.Generic.Dictionary<string, System.Text.Json.JsonElement>())
                : System.Activator.CreateInstance<T>();
        }
    }
}

namespace Enterprise.Configuration
{
    public class BasesAgeStatusCalculator : global::Enterprise.Configuration.Editing.IBasesAgeStatusCalculator
    {
        public static BasesAgeStatusCalculator CreateAntispamBasesAgeCalculator(ICurrentTimeProvider currentTimeProvider)
        {
            return new BasesAgeStatusCalculator();
        }

        public static BasesAgeStatusCalculator CreateAntivirusBasesAgeCalculator(ICurrentTimeProvider currentTimeProvider)
        {
            return new BasesAgeStatusCalculator();
        }
    }

    public interface IProvider : global::Enterprise.Common.Services.IWcfServiceProvider
    {
    }
}

namespace Enterprise.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Enterprise.Configuration.SubsetTraits;

    public sealed class SubsetDescriptionProvider : ISubsetDescriptionProvider
    {
        public SubsetDescription this[Type subsetType]
        {
            get { return new SubsetDescription(subsetType); }
        }

        public IEnumerable<Type> SubsetTypes
        {
            get
            {
                return typeof(SubsetTrait).Assembly.GetTypes().Where(type => type.IsInterface && type.IsDefined(typeof(SubsetTrait), false));
            }
        }

        public SubsetTypeSelection WhereHasTrait<T>() where T : SubsetTrait
        {
            return new SubsetTypeSelection(SubsetTypes.Where(type => this[type].HasTrait<T>()));
        }
    }
}

namespace Enterprise.Configuration.SubsetTraits
{
    public interface ISubsetRoleAccessProvider
    {
    }
}

namespace Enterprise.Configuration
{
    public class AuditDataAddingConfigurationManagerWrapper : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public AuditDataAddingConfigurationManagerWrapper(global::Enterprise.Configuration.IConfigurationManager loggingConfigurationManagerWrapper)
            : base(loggingConfigurationManagerWrapper)
        {
        }
    }

    public class BasesStatusNotifierParameters
    {
        public BasesStatusNotifierParameters(IEmailSender emailSender, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, NotificationEvents avBasesOutdated, NotificationEvents avBasesUpdated, Common.Logging.IEventLogLogger eventLogLogger, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, KscEventSettings kscEventSettings1, KscEventSettings kscEventSettings2, int v1, int v2)
        {
        }
    }

    public class CheckingObsoleteConfigurationManager : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public CheckingObsoleteConfigurationManager(global::Enterprise.Configuration.IConfigurationManager serverInProfileSaveProtectorConfigurationManagerWrapper)
            : base(serverInProfileSaveProtectorConfigurationManagerWrapper)
        {
        }
    }

    /// <summary>Writes a component's events through the logger it wraps.</summary>
    public class ComponentLoggerUntypedWrapper<T> : global::Enterprise.Common.Logging.IComponentIdAwareComponentLogger<T> where T : struct
    {
        private readonly global::Enterprise.Common.Logging.IComponentLogger _componentLogger;

        public ComponentLoggerUntypedWrapper(global::Enterprise.Common.Logging.IComponentLogger componentLogger, Common.Logging.EventSeverity minimalSeverity)
        {
            _componentLogger = componentLogger;
        }

        public void Write(System.Enum eventType, string message = null)
        {
            _componentLogger.Write(eventType, message);
        }

        public void Write(T eventType)
        {
            _componentLogger.Write((System.Enum)(object)eventType);
        }

        public void WriteVerbose(string message)
        {
            _componentLogger.WriteVerbose(message);
        }

        public void WriteError(string message)
        {
            _componentLogger.WriteError(message);
        }

        public void WriteException(System.Exception exception)
        {
            _componentLogger.WriteException(exception);
        }
    }

    public class ConfigurableLoggerDecorator : global::Enterprise.Common.Logging.ILogger
    {
        public ConfigurableLoggerDecorator(global::Watchdog.Implementation.Logging.IShouldLogVerboseDescriber shouldLogVerboseDescriber, Logger logger, bool shouldWriteOnlyErrors)
        {
        }
    }

    public class ConfigurationContainerAccessProvider
    {
    }

    public class GlobalRoleSidProvider : global::Common.ActiveDirectoryProviders.IRoleSidProvider
    {
        public GlobalRoleSidProvider(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, Common.Localizing.IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentLoggerUntypedWrapper)
        {
        }
    }

    public interface IHandler<T>
    {
    }

    public interface IProductFolders
    {
        string DataFolderPath { get; set; }
    }

    /// <summary>Runs the jobs it is given one after another, in the order they came.</summary>
    public class JobExecuteQueue : global::Enterprise.Common.Threading.IJobExecuter
    {
        private readonly object _sync = new object();
        private System.Threading.Tasks.Task _last = System.Threading.Tasks.Task.CompletedTask;

        public JobExecuteQueue(JobExecuterCleanupBehaviour cleanupBehaviour)
        {
        }

        public JobExecuteQueue(LimitedQueue<Job> queue, JobExecuterCleanupBehaviour cleanupBehaviour)
        {
        }

        public void Add(System.Action job)
        {
            lock (_sync)
            {
                _last = _last.ContinueWith(previous => job());
            }
        }

        public void Execute(System.Action job)
        {
            Add(job);
        }
    }

    public class LdapDcResolverWithConfiguredDc
    {
        public LdapDcResolverWithConfiguredDc(object v)
        {
        }
    }

    public class Logger : global::Enterprise.Common.Logging.ILogger
    {
        public Logger(object v1, bool v2)
        {
        }
    }

    public class MirrorUpdateStarterOnConfigurationChange
    {
        private readonly object _mirrorUpdateTaskOperator;

        public MirrorUpdateStarterOnConfigurationChange(object v)
        {
            _mirrorUpdateTaskOperator = v;
        }

        public void OnConfigurationChanged()
        {
            (_mirrorUpdateTaskOperator as global::Enterprise.Updater.Tasks.Interfaces.TaskOperator)?.Start();
        }
    }

    public class ProvidingNiceErrorsConfigurationManagerWrapper : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public ProvidingNiceErrorsConfigurationManagerWrapper(global::Enterprise.Configuration.IConfigurationManager protectedSubsetsInUiAwareConfigurationManagerWrapper, Common.Localizing.IResourceProvider resourceProvider)
            : base(protectedSubsetsInUiAwareConfigurationManagerWrapper)
        {
        }
    }

    /// <summary>The configuration of a server, loaded and saved through its settings service.</summary>
    public class RemoteConfigManager : global::Enterprise.Configuration.IConfigurationManager
    {
        private readonly ISettingsService _settingsService;
        private readonly global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser _subsetUpdatingNotifier;

        public RemoteConfigManager(ISettingsService settingsService, Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
            _settingsService = settingsService;
            _subsetUpdatingNotifier = subsetUpdatingNotifier;
        }

        public T Load<T>(object context, bool useCache, bool throwIfMissing)
        {
            return Load<T>();
        }

        public T Load<T>()
        {
            return (T)SubsetProxy.Parse(typeof(T), _settingsService.LoadSubset(typeof(T)));
        }

        public void Modify<T>(System.Action<T> modify) where T : class
        {
            var subset = Load<T>();
            modify(subset);
            Save(subset);
        }

        public void Save<T>(T subset) where T : class
        {
            _settingsService.SaveSubset(typeof(T), SubsetProxy.ToJson(typeof(T), subset));
            _subsetUpdatingNotifier.Notify(typeof(T), subset);
        }
    }

    public class SupportInformationLoggerAdapter
    {
        public SupportInformationLoggerAdapter(global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class SynchronizingGuard
    {
    }

    public class UiRemoteConfigurationManagerFactory : global::Enterprise.Configuration.Editing.IRemoteConfigurationManagerFactory
    {
        private readonly IProviderFactory _providerFactory;
        private readonly global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider _xmlSubsetSerializerProvider;
        private readonly global::Enterprise.Configuration.Persistence.ISubsetTypeManager _subsetTypeManager;

        public UiRemoteConfigurationManagerFactory(IProviderFactory providerFactory, global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, SubsetInstantiator subsetInstantiator, Common.Localizing.IResourceProvider resourceProvider)
        {
            _providerFactory = providerFactory;
            _xmlSubsetSerializerProvider = xmlSubsetSerializerProvider;
            _subsetTypeManager = subsetTypeManager;
        }

        /// <summary>The configuration of the server, over the settings service of its watchdog.</summary>
        public IConfigurationManager GetConfigurationManager(string serverName, UpdateNotifications.SubsetUpdatingNotifier subsetUpdatingNotifier)
        {
            return new RemoteConfigManager(_providerFactory.GetProvider(serverName).GetService<ISettingsService>(), _xmlSubsetSerializerProvider, subsetUpdatingNotifier, _subsetTypeManager);
        }
    }
}

namespace Enterprise.Configuration
{
    public static class ConfigurationLoaderExtensions
    {
        public static IUpdateStatus Load<T>(IConfigurationManager configurationManager)
        {
            return default;
        }
    }
}

namespace Enterprise.Configuration
{
    public sealed class CredentialStorage
    {
    }

    public sealed class DataAccessLogicComponentFactory
    {
        public object RetryableExceptionProvider { get; set; }

        public object GetUnreliableDependentObjectProvider()
        {
            return null;
        }
    }

    public sealed class ReportTypeAndFilteringController
    {
    }

    public sealed class EmailAddressValidator
    {
    }
}

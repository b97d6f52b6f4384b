// Stand-in for the maker's Enterprise.Common.LiteContainer (not available here): a small working replacement (lazy thread-safe singletons, overrides file, eager objects, disposal).
using System;
using System.Linq.Expressions;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Enterprise.Common.LiteContainer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq.Expressions;
    using System.Xml.Linq;

    public interface ILiteContainerSetup
    {
    }

    public static class MemberNameExtensions
    {
        public static string GetMemberName<T>(this Expression<Func<T>> member)
        {
            return ((MemberExpression)member.Body).Member.Name;
        }
    }

    public static class LiteContainerExtensions
    {
        /// <summary>A singleton whose persisted properties its persistence manager loads and saves.</summary>
        public static Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(this ILiteContainerContentManager container, Func<SyncPersistenceManager> persistenceManager, Func<IPersistenceManager, TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
        {
            return container.RegisterSingleton<TInterface>(() =>
            {
                var manager = persistenceManager();
                var item = createObject(manager);
                configurePersistenceManager(manager.Initialize(item), item);
                return item;
            });
        }

        /// <summary>A singleton handed to onCreate when it is created; the container's disposal stands for onDestroy.</summary>
        public static Func<T> RegisterSingleton<T>(this ILiteContainerContentManager container, Func<T> createObject, bool isUsed, Action<T> onCreate, Action<T> onDestroy)
        {
            return container.RegisterSingleton(() =>
            {
                var item = createObject();
                onCreate(item);
                return item;
            });
        }
    }

    public interface ILiteContainerContentManager
    {
        Func<T> RegisterSingleton<T>(Func<T> createObject);

        Func<T> RegisterOverridableSingleton<T>(Expression<Func<Func<T>>> member, Func<T> createDefault);
        Func<T> RegisterSingleton<T>(string name, Func<T> createObject);
    }

    public interface ILiteContainerLifeCycleManager
    {
        void OnProvidersRegistrationIsComplete();
    }

    public interface ILiteContainer : ILiteContainerContentManager, ILiteContainerLifeCycleManager, IDisposable
    {
    }

    /// <summary>A named container: its overrides come from the file "name.xml" in the current (data) folder.</summary>
    public sealed class LiteContainer : ILiteContainer
    {
        private readonly List<object> _created = new List<object>();
        private readonly List<Action> _onRegistrationComplete = new List<Action>();
        private readonly Dictionary<string, string> _overrides = new Dictionary<string, string>();

        public LiteContainer(string name)
        {
            var overridesFile = Path.GetFullPath(name + ".xml");
            if (File.Exists(overridesFile))
            {
                foreach (var element in XDocument.Load(overridesFile).Root.Elements())
                {
                    _overrides[element.Name.LocalName] = element.Value;
                }
            }
        }

        public Func<T> RegisterSingleton<T>(Func<T> createObject)
        {
            var lazy = new Lazy<T>(() => Track(createObject()), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            return () => lazy.Value;
        }

        public Func<T> RegisterOverridableSingleton<T>(Expression<Func<Func<T>>> member, Func<T> createDefault)
        {
            var name = member.GetMemberName().TrimStart('_');
            string value;
            if (_overrides.TryGetValue(name, out value) || _overrides.TryGetValue(char.ToUpperInvariant(name[0]) + name.Substring(1), out value))
            {
                return RegisterSingleton(() => (T)ConvertOverride(value, typeof(T)));
            }
            return RegisterSingleton(createDefault);
        }

        /// <summary>Runs at OnProvidersRegistrationIsComplete(), in the order added.</summary>
        public void AddRegistrationCompleteHandler(Action handler)
        {
            _onRegistrationComplete.Add(handler);
        }

        public void OnProvidersRegistrationIsComplete()
        {
            foreach (var handler in _onRegistrationComplete.ToArray())
            {
                handler();
            }
        }

        public void Dispose()
        {
            object[] created;
            lock (_created)
            {
                created = _created.ToArray();
                _created.Clear();
            }
            for (var i = created.Length - 1; i >= 0; i--)
            {
                (created[i] as IDisposable)?.Dispose();
            }
        }

        private T Track<T>(T value)
        {
            if (value is IDisposable)
            {
                lock (_created)
                {
                    _created.Add(value);
                }
            }
            return value;
        }

        private static object ConvertOverride(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type == typeof(string[])) return value.Split(',');
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        public Func<T> RegisterSingleton<T>(string name, Func<T> createObject)
        {
            return RegisterSingleton(createObject);
        }

    }

    public sealed class StrictXmlOverridableLiteContainerFactory
    {
        public StrictXmlOverridableLiteContainerFactory(global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }

        public ILiteContainer CreateContainer(string name)
        {
            return new LiteContainer(name);
        }
    }

    public abstract class LiteContainerBase
    {
        protected LiteContainerBase(ILiteContainerContentManager container)
        {
            Container = container;
        }

        protected ILiteContainerContentManager Container { get; }

        protected Func<T> RegisterSingleton<T>(Func<T> createObject)
        {
            return Container.RegisterSingleton(createObject);
        }

        protected Func<T> RegisterOverridableSingleton<T>(Expression<Func<Func<T>>> member, Func<T> createDefault)
        {
            return Container.RegisterOverridableSingleton(member, createDefault);
        }
    }
}

namespace Enterprise.Common.LiteContainer
{
    public interface ILoggingLiteContainer
    {
    }
}

namespace Enterprise.Common.LiteContainer
{
    public class ContainerUserAccessProvider
    {
        public ContainerUserAccessProvider(IProfileRoleSidProviderFactory profileRoleSidProviderFactory, GlobalRoleSidProvider globalRoleSidProvider, ConfigurationContainerAccessProvider configurationContainerAccessProvider)
        {
        }
    }

    public class LiteContainerSetup : ILiteContainerSetup
    {
        public LiteContainerSetup(ILiteContainerContentManager container)
        {
        }
    }

    public sealed class NamedLiteContainerContentManager : ILiteContainerContentManager
    {
        private readonly ILiteContainerContentManager _container;

        public NamedLiteContainerContentManager(ILiteContainerContentManager container, string componentName)
        {
            _container = container;
        }

        public Func<T> RegisterSingleton<T>(Func<T> createObject)
        {
            return _container.RegisterSingleton(createObject);
        }

        public Func<T> RegisterOverridableSingleton<T>(Expression<Func<Func<T>>> member, Func<T> createDefault)
        {
            return _container.RegisterOverridableSingleton(member, createDefault);
        }

        public Func<T> RegisterSingleton<T>(string name, Func<T> createObject)
        {
            return RegisterSingleton(createObject);
        }

    }

    public class ProfileStatusProvider : global::Common.Configuration.IServerProfileStatusProvider
    {
        private readonly IProfileSettings _profileSettings;

        public ProfileStatusProvider(IProfileSettings profileSettings)
        {
            _profileSettings = profileSettings;
        }

        /// <summary>The status of the profile it was given: its name is its name and display name.</summary>
        public ServerProfileStatus GetServerProfileStatus()
        {
            return new ServerProfileStatus { ProfileName = _profileSettings.Name, ProfileDisplayName = _profileSettings.Name };
        }
    }

    public class ProfilesContainerRoleManager
    {
        public ProfilesContainerRoleManager(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, IResourceProvider resourceProvider, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, DirectoryEntryUserAccessSetter directoryEntryUserAccessSetter, ContainerUserAccessProvider containerUserAccessProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }
}

// Stand-in for the maker's persistence manager of Enterprise.Configuration (not available here): a small working replacement; each persisted property is set from its subset when the object is created and again when that subset is saved.
namespace Enterprise.Configuration
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using Enterprise.Configuration.UpdateNotifications;

    public interface IInitializedPersistenceManagerConfigurator
    {
        void AddProperty(object target, PropertyInfo property);
    }

    public static class PersistenceManagerConfiguratorExtensions
    {
        public static IInitializedPersistenceManagerConfigurator AddPersistedProperty<TSubset>(this IInitializedPersistenceManagerConfigurator configurator, Expression<Func<TSubset>> property, bool isNecessary = true)
        {
            var member = (MemberExpression)property.Body;
            var target = Expression.Lambda<Func<object>>(Expression.Convert(member.Expression, typeof(object))).Compile()();
            configurator.AddProperty(target, (PropertyInfo)member.Member);
            return configurator;
        }
    }

    /// <summary>Keeps persisted properties current.</summary>
    public interface IPersistenceManager
    {
        void LoadFromStorage(bool v);
    }

    public sealed class PersistenceManager : IInitializedPersistenceManagerConfigurator, IPersistenceManager
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly ISubsetUpdatesEventSource _notifier;

        public PersistenceManager(IConfigurationManager configurationManager, ISubsetUpdatesEventSource notifier)
        {
            _configurationManager = configurationManager;
            _notifier = notifier;
        }

        public void AddProperty(object target, PropertyInfo property)
        {
            if (!property.PropertyType.IsInterface)
            {
                return; // only subsets, which are interfaces, are persisted
            }
            property.SetValue(target, ConfigurationLoaderByType.Load(_configurationManager, property.PropertyType));
            _notifier.SubsetUpdated += (subsetType, subset) =>
            {
                if (property.PropertyType.IsAssignableFrom(subsetType))
                {
                    property.SetValue(target, subset);
                }
            };
        }

        public void LoadFromStorage(bool v)
        {
        }
    }
}

namespace Enterprise.Configuration.Persistence
{
    public interface IBuildingPersistenceManager : IPersistenceManager
    {
    }

    public interface ISubsetTypeManager
    {
        T CreateObject<T>() where T : class;
    }
}

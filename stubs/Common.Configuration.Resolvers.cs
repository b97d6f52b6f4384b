// Stand-in for the maker's Common.Configuration.Resolvers (not available here): plain.
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration.BigListStorage;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Configuration.Storage;

namespace Common.Configuration.Resolvers
{
    public class SubsetStorageFactoryGlobalResolverArguments
    {
        public SubsetStorageFactoryGlobalResolverArguments(IServerProfileStatusProvider profileStatusProvider, bool v, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, Func<object, object> value, TraitBasedFileStorageFactory traitBasedFileStorageFactory, OverriddenProfileStorageFactory overriddenProfileStorageFactory, global::Common.ActiveDirectoryConfigurationStorage.IExplicitStorageFactoryProvider traitBasedExplicitStorageFactoryProvider, object profileListSubsetStorageFactory, GlobalListFileStorageFactory globalListFileStorageFactory, GlobalSubsetsActiveDirectoryStorageFactory globalSubsetsActiveDirectoryStorageFactory, ProfileStorageFactory profileStorageFactory, GlobalListStorageFactory globalListStorageFactory, OverriddenFileStorageFactory overriddenFileStorageFactory, IdentifiableSubsetStorageFactory identifiableSubsetStorageFactory, BigListSubsetStorageFactory bigListSubsetStorageFactory)
        {
        }
    }

    public class SubsetStorageFactoryResolverAdapter : global::Common.Configuration.ConfigurationVersioning.ISubsetStorageFactoryResolver, global::Enterprise.Configuration.Storage.ISubsetStorageFactory
    {
        private readonly ISubsetStorageFactory _resolver;

        protected SubsetStorageFactoryResolverAdapter()
        {
        }

        public SubsetStorageFactoryResolverAdapter(object profileConsoleSubsetStorageFactoryResolver, global::Enterprise.Common.Logging.IComponentLogger emptyComponentLogger)
        {
            _resolver = profileConsoleSubsetStorageFactoryResolver as ISubsetStorageFactory;
        }

        public object FindSubset(Type subsetType)
        {
            return _resolver?.FindSubset(subsetType);
        }
    }

    public class WatchdogOnEdgeSubsetStorageFactoryResolver
    {
        public WatchdogOnEdgeSubsetStorageFactoryResolver(object value1, object value2, object value3, object value4, object value5, object value6, object value7)
        {
        }
    }

    public class WatchdogSubsetStorageFactoryResolver
    {
        public WatchdogSubsetStorageFactoryResolver(object value1, object value2, object value3)
        {
        }
    }

    public class WatchdogWithAdSubsetStorageFactoryResolver
    {
        public WatchdogWithAdSubsetStorageFactoryResolver(object value1, object value2, object value3, object value4, object value5, object value6)
        {
        }
    }
}

namespace Common.Configuration.Resolvers
{
    public class PathResolver
    {
        public PathResolver(object installationPath)
        {
        }

        public object Resolve(string v)
        {
            return default;
        }
    }
}

// Stand-in for the maker's Enterprise.Configuration.Storage (not available here): plain.
using System;
using Common.Dag;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Configuration.Loader;

namespace Enterprise.Configuration.Storage
{
    public interface ISubsetStorage
    {
    }

    public interface IXmlSubsetSerializerProvider
    {
    }
}

namespace Enterprise.Configuration.Storage
{
    public class SerializableConfigurationStorageFactoryParameters
    {
        public SerializableConfigurationStorageFactoryParameters(global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.Cryptography.ICryptographyCodecProvider cryptographyCodecProvider, ConfigurationLogger configurationLogger)
        {
        }
    }

    public class TraitBasedFileStorageFactory
    {
        public TraitBasedFileStorageFactory(object v, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }

    public class TraitBasedRegistryStorageFactory
    {
        public TraitBasedRegistryStorageFactory(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }
}

namespace Enterprise.Configuration.Storage
{
    public interface ISubsetStorageFactory
    {
        /// <summary>The subset this factory holds for the type (a hardcoded one), or null: the configuration files keep the others.</summary>
        object FindSubset(Type subsetType);
    }

    public class XmlSubsetSerializerProvider : global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider
    {
        public XmlSubsetSerializerProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, object value)
        {
        }
    }
}

namespace Enterprise.Configuration.Storage
{
    public class ExchangeStoragesSettingsStorage : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public ExchangeStoragesSettingsStorage(IDagClusterWatcher dagClusterWatcher, ExchangeStoragesSettingsStorageForVirtualServerOrStandalone exchangeStoragesSettingsStorageForVirtualServerOrStandalone, ExchangeStoragesSettingsStorageForDag exchangeStoragesSettingsStorageForDag)
        {
        }
    }

    public class ExchangeStoragesSettingsStorageBaseParameters
    {
        public ExchangeStoragesSettingsStorageBaseParameters(global::Enterprise.Common.Logging.IComponentLogger componentLogger, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, Func<IConfigurationManager> configurationManager, string v1, bool v2)
        {
        }
    }

    public class ExchangeStoragesSettingsStorageForDag
    {
        public ExchangeStoragesSettingsStorageForDag(ExchangeStoragesSettingsStorageBaseParameters exchangeStoragesSettingsStorageBaseParameters, IDagClusterWatcher dagClusterWatcher)
        {
        }
    }

    public class LocalConsoleSubsetStorageFactoryResolver : global::Common.ActiveDirectoryConfigurationStorage.ProfileConsoleSubsetStorageFactoryResolver
    {
        public LocalConsoleSubsetStorageFactoryResolver(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, global::Enterprise.Common.Logging.IComponentLogger emptyComponentLogger, TraitBasedFileStorageFactory traitBasedFileStorageFactory, TraitBasedUserSpecificFileStorageFactory traitBasedUserSpecificFileStorageFactory, TraitBasedRegistryStorageFactory traitBasedRegistryStorageFactory)
        {
        }
    }

    public class SubsetStorageFactoryStub : global::Common.Configuration.Resolvers.SubsetStorageFactoryResolverAdapter
    {
    }

    public class TraitBasedUserSpecificFileStorageFactory
    {
        public TraitBasedUserSpecificFileStorageFactory(object value1, object value2, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Configuration.Storage (not available here): plain.
using System;
using Common.ActiveDirectory;
using Common.Dag;
using Common.Logging;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Logging;
using Enterprise.Configuration.Cryptography;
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
        public SerializableConfigurationStorageFactoryParameters(XmlSubsetSerializerProvider xmlSubsetSerializerProvider, CryptographyCodecProvider cryptographyCodecProvider, ConfigurationLogger configurationLogger)
        {
        }
    }

    public class TraitBasedFileStorageFactory
    {
        public TraitBasedFileStorageFactory(object v, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, SubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }

    public class TraitBasedRegistryStorageFactory
    {
        public TraitBasedRegistryStorageFactory(SubsetTypeManager subsetTypeManager, SubsetDescriptionProvider subsetDescriptionProvider, IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }
    }
}

namespace Enterprise.Configuration.Storage
{
    public interface ISubsetStorageFactory
    {
    }

    public class XmlSubsetSerializerProvider
    {
        public XmlSubsetSerializerProvider(SubsetTypeManager subsetTypeManager, object value)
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
        public ExchangeStoragesSettingsStorageBaseParameters(IComponentLogger<ConsoleLogEvents> componentLogger, SubsetTypeManager subsetTypeManager, DirectoryEntryFactory directoryEntryFactory, ActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, Func<IConfigurationManager> configurationManager, string v1, bool v2)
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
        public LocalConsoleSubsetStorageFactoryResolver(SubsetDescriptionProvider subsetDescriptionProvider, EmptyComponentLogger emptyComponentLogger, TraitBasedFileStorageFactory traitBasedFileStorageFactory, TraitBasedUserSpecificFileStorageFactory traitBasedUserSpecificFileStorageFactory, TraitBasedRegistryStorageFactory traitBasedRegistryStorageFactory)
        {
        }
    }

    public class SubsetStorageFactoryStub : global::Common.Configuration.Resolvers.SubsetStorageFactoryResolverAdapter
    {
    }

    public class TraitBasedUserSpecificFileStorageFactory
    {
        public TraitBasedUserSpecificFileStorageFactory(object value1, object value2, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, SubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }
}

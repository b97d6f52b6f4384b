// Stand-in for the maker's Enterprise.Configuration.Storage (not available here): plain.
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
    }

    public class TraitBasedFileStorageFactory
    {
    }

    public class TraitBasedRegistryStorageFactory
    {
    }
}

namespace Enterprise.Configuration.Storage
{
    public interface ISubsetStorageFactory
    {
    }

    public class XmlSubsetSerializerProvider
    {
    }
}

namespace Enterprise.Configuration.Storage
{
    public class ExchangeStoragesSettingsStorage
    {
    }

    public class ExchangeStoragesSettingsStorageBaseParameters
    {
    }

    public class ExchangeStoragesSettingsStorageForDag
    {
    }

    public class LocalConsoleSubsetStorageFactoryResolver
    {
    }

    public class SubsetStorageFactoryStub
    {
    }

    public class TraitBasedUserSpecificFileStorageFactory
    {
    }
}

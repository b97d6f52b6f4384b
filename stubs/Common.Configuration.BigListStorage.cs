// Stand-in for the maker's Common.Configuration.BigListStorage (not available here): plain.
namespace Common.Configuration.BigListStorage
{
    public class BigListStorageChooser
    {
    }

    public class BigListSubsetStorageFactory
    {
    }

    public class GlobalListFileStorageFactory
    {
    }

    public class GlobalListStorageFactory
    {
    }

    public interface ITransportBigListSubsetModifier
    {
    }

    public class ServiceSideBigListSubsetModifierFactory
    {
    }
}

namespace Common.Configuration.BigListStorage
{
    public interface IClientSideBigListSubsetModifierFactory
    {
    }

    public interface IServiceSideBigListSubsetModifierFactory
    {
    }
}

namespace Common.Configuration.BigListStorage
{
    public class LoggingTransportBigListSubsetModifierWrapper
    {
    }

    public class ProfileListSubsetStorageFactory
    {
    }

    public class TransportBigListSubsetModifierAdapter
    {
    }
}

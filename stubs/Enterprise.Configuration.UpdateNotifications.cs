// Stand-in for the maker's Enterprise.Configuration.UpdateNotifications (not available here): plain.
namespace Enterprise.Configuration.UpdateNotifications
{
    public interface ISubsetUpdatedEventRaiser
    {
    }

    public interface ISubsetUpdatesEventSource
    {
    }

    public class TransportSubsetUpdatingNotifier
    {
    }
}

namespace Enterprise.Configuration.UpdateNotifications
{
    public class AggregatedSubsetUpdatesEventSource
    {
    }

    public class GlobalListSubsetUpdatedEventRiser
    {
    }

    public class LoggerFolderRegistrySettingsUpdater
    {
    }

    public class NotSupportedCodec
    {
    }
}

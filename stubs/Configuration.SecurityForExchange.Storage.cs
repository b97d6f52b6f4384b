// Stand-in for the maker's Configuration.SecurityForExchange.Storage (not available here): plain.
using Enterprise.Configuration.UpdateNotifications;

namespace Configuration.SecurityForExchange.Storage
{
    public class ExchangeStoragesSubsetUpdateNotifier
    {
        public ExchangeStoragesSubsetUpdateNotifier(ISubsetUpdatesEventSource subsetUpdatesEventSource, ISubsetUpdatedEventRaiser subsetUpdatedEventRaiser)
        {
        }
    }
}

namespace Configuration.SecurityForExchange.Storage
{
    public class SettingsStorageStub : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public SettingsStorageStub(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }
}

// Stand-in for the maker's Configuration.SecurityForExchange.Storage (not available here): plain.
namespace Configuration.SecurityForExchange.Storage
{
    public class ExchangeStoragesSubsetUpdateNotifier
    {
    }
}

namespace Configuration.SecurityForExchange.Storage
{
    public class SettingsStorageStub
    {
    }
}

// Stand-in for the maker's Enterprise.Configuration.UpdateNotifications (not available here): plain.
namespace Enterprise.Configuration.UpdateNotifications
{
    public class ExchangeStoragesSubsetUpdateNotifier
    {
        public ExchangeStoragesSubsetUpdateNotifier(SubsetUpdatingNotifier subsetUpdatingNotifier1, SubsetUpdatingNotifier subsetUpdatingNotifier2)
        {
        }
    }
}

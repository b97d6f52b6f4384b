// Stand-in for the maker's Configuration.SecurityForExchange.Notifications (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.Notifications
{
    public class AntispamNotificationSubsetDefaultValuesProvider
    {
        public AntispamNotificationSubsetDefaultValuesProvider(SubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
        {
        }

        public object Build()
        {
            return default;
        }
    }

    public class NotificationListSubset5DefaultValuesProvider
    {
        public NotificationListSubset5DefaultValuesProvider(SubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
        {
        }

        public object Build()
        {
            return default;
        }
    }
}

// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.Logging (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Notifications.Transformation;

namespace BusinessRules.Antispam.Antiphishing.Logging
{
    public class AntiphishingMessageProcessedEventLogNotifier
    {
        public AntiphishingMessageProcessedEventLogNotifier(IEventLogLogger eventLogLogger, ITemplateTransformer templateTransformer, string v1, object v2, IResourceProvider resourceProvider)
        {
        }

        public object AntispamNotificationSubset { get; set; }

        public global::Enterprise.Configuration.Subsets.Updates.IAntispamUpdateStatusSubset AntispamUpdateStatusSubset { get; set; }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

// Stand-in for the maker's Configuration.SecurityForExchange.Notifications (not available here): the subset interfaces, served by the configuration's property bag.
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes;
using BusinessRules.Antivirus.OnProcessedActions;
using BusinessRules.Antivirus.Vsapi;
using Enterprise.Common.Localizing;
using Enterprise.Notifications.Transformation;

namespace Configuration.SecurityForExchange.Notifications
{
    public sealed class NotificationSettings
    {
        public bool NotifyAdministrator { get; set; }
    }

    public interface INotificationListSubset5
    {
        NotificationSettings LicenseNotificationsSettings { get; set; }
    }

    public interface IEmailSendingSettingsSubset
    {
        string AdministratorEmailAddress { get; set; }
    }
}

namespace Configuration.SecurityForExchange.Notifications
{
    public class NotificationBuilderForAntivirusWithAttachmentRemoving<T1, T2, T3>
    {
        public NotificationBuilderForAntivirusWithAttachmentRemoving(ITemplateTransformer templateTransformer, AntivirusMessageEntityProviderFactory<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext> antivirusMessageEntityProviderFactory, IResourceProvider resourceProvider, TransportAntivirusSettings transportAntivirusSettings)
        {
        }

        public NotificationBuilderForAntivirusWithAttachmentRemoving(ITemplateTransformer templateTransformer, AntivirusVsapiMessageEntityProviderFactory antivirusVsapiMessageEntityProviderFactory, IResourceProvider resourceProvider, MailboxAntivirusSettings mailboxAntivirusSettings)
        {
        }
    }
}

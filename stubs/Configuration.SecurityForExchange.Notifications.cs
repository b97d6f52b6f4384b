// Stand-in for the maker's Configuration.SecurityForExchange.Notifications (not available here): the subset interfaces, served by the configuration's property bag.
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
    }
}

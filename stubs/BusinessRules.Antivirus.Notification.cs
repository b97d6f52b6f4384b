// Stand-in for the maker's BusinessRules.Antivirus.Notification (not available here): plain.
namespace BusinessRules.Antivirus.Notification
{
    public class AntivirusTransportMessageRecipientNotificationAddressListProvider
    {
    }
}

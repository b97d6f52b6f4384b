// Stand-in for the maker's BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes (not available here): plain.
namespace BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes
{
    public interface IMailboxListProvider
    {
    }

    public class MailboxAntivirusSettings
    {
    }
}

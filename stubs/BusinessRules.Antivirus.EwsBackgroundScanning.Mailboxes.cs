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

namespace BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes
{
    public interface IOnDemandMailboxScanningSubset
    {
    }

    public class MailboxListProvider
    {
    }

    public class MailboxListProviderStub
    {
    }

    public class MailboxProvider
    {
    }
}

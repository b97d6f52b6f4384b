// Stand-in for the maker's BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes (not available here): plain.
using Common.ActiveDirectoryConfigurationStorage;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets;

namespace BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes
{
    public interface IMailboxListProvider
    {
    }

    public class MailboxAntivirusSettings : global::BusinessRules.Antivirus.AntivirusSettings<BusinessRules.Antivirus.OnScanActions.IMailboxAntivirusActionSettings>
    {
        public object MailboxActionSettings { get; set; }
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes
{
    public interface IOnDemandMailboxScanningSubset
    {
    }

    public class MailboxListProvider : global::BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes.IMailboxListProvider
    {
        public MailboxListProvider(IDirectoryEntryFactory directoryEntryFactory, IConfigurationManager configurationManager, SubsetLogger subsetLogger, string v)
        {
        }
    }

    public class MailboxListProviderStub : global::BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes.IMailboxListProvider
    {
    }

    public class MailboxProvider
    {
        public MailboxProvider(IDirectoryEntryFactory directoryEntryFactory)
        {
        }
    }
}

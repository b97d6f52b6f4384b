// Stand-in for the maker's BusinessRules.Antivirus.BulkMessagesFiltering (not available here): plain.
namespace BusinessRules.Antivirus.BulkMessagesFiltering
{
    public class AttachmentFilteringMessageProcessedNotifier
    {
    }

    public interface IBulkMessagesFilteringSettings
    {
    }
}

namespace BusinessRules.Antivirus.BulkMessagesFiltering
{
    public class AntivirusMessageEntityProviderFactory<T1, T2>
    {
    }

    public class AntivirusMessageSclModifier
    {
    }

    public class AntivirusTransportMessageBackuper
    {
    }

    public class BulkMessagesFilter
    {
    }

    public class BulkMessagesFilteringAddressBasedFilter
    {
    }

    public class BulkMessagesFilteringNotifier
    {
    }

    public class BulkMessagesFilteringProcessor
    {
    }

    public class BulkMessagesFilteringSenderAddressMatcher
    {
    }

    public class BulkMessagesFilteringSwitchBasedFilter
    {
    }

    public class BulkMessagesTransportScanningLogger
    {
    }
}

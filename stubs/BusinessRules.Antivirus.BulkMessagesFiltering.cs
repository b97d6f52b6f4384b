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

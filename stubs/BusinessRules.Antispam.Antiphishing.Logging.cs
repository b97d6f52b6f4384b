// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.Logging (not available here): plain.
namespace BusinessRules.Antispam.Antiphishing.Logging
{
    public class AntiphishingMessageProcessedEventLogNotifier
    {
    }
}

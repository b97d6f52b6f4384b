// Stand-in for the maker's BusinessRules.Antispam.Antiphishing (not available here): plain.
namespace BusinessRules.Antispam.Antiphishing
{
    public interface IMelnotecAntiphishingScanner
    {
    }

    public enum AntiphishingScanningType
    {
        Mail,
        Url
    }
}

namespace BusinessRules.Antispam.Antiphishing
{
    public class AntiphishingMailCheckerStatusProvider
    {
    }

    public class AntiphishingProcessor
    {
    }

    public enum AntiphishingProcessorEvents
    {
    }
}

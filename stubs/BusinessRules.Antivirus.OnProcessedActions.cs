// Stand-in for the maker's BusinessRules.Antivirus.OnProcessedActions (not available here): plain.
namespace BusinessRules.Antivirus.OnProcessedActions
{
    public interface IAntivirusTransportMessageScanContext
    {
    }

    public class TransportProcessor
    {
    }
}

namespace BusinessRules.Antivirus.OnProcessedActions
{
    public class AntivirusMessageProcessedNotifier<T1, T2>
    {
    }
}

namespace BusinessRules.Antivirus.OnProcessedActions
{
    public class AntivirusTransportFallbackProcessor
    {
    }

    public class AntivirusTransportProcessorCore
    {
    }

    public class AntivirusTransportProcessorLazyWrapper
    {
    }
}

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

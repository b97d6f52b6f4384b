// Stand-in for the maker's BusinessRules.Antivirus (not available here): plain.
namespace BusinessRules.Antivirus
{
    public interface IAntivirusTransportMessage
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class TransportAntivirusSettings
    {
    }
}

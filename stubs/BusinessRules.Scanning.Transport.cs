// Stand-in for the maker's BusinessRules.Scanning.Transport (not available here): plain.
namespace BusinessRules.Scanning.Transport
{
    public class AntispamTransportScanningLogger
    {
    }
}

namespace BusinessRules.Scanning.Transport
{
    public class TransportFallbackProcessor<T>
    {
    }
}

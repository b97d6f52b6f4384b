// Stand-in for the maker's Watchdog.Ksn (not available here): plain.
namespace Watchdog.Ksn
{
    public class WatchdogTcpEndpointDescriber
    {
        public WatchdogTcpEndpointDescriber(string v1, int v2)
        {
        }
    }
}

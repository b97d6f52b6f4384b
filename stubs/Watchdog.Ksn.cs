// Stand-in for the maker's Watchdog.Ksn (not available here): plain.
namespace Watchdog.Ksn
{
    public class WatchdogTcpEndpointDescriber
    {
        private readonly string _host;
        private readonly int _port;

        public WatchdogTcpEndpointDescriber(string v1, int v2)
        {
            _host = v1;
            _port = v2;
        }

        public override string ToString()
        {
            return "tcp " + _host + ":" + _port;
        }
    }
}

// Stand-in for the maker's Watchdog.Implementation.Emailing (not available here): plain.
namespace Watchdog.Implementation.Emailing
{
    public class EmailAddressesTester
    {
    }
}

namespace Watchdog.Implementation.Emailing
{
    public class EmailingQueueOverflownEventLogger
    {
    }

    public class WatchdogEmailTraceListener
    {
    }
}

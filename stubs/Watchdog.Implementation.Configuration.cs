// Stand-in for the maker's Watchdog.Implementation.Configuration (not available here): plain.
namespace Watchdog.Implementation.Configuration
{
    public class CachingConfigurationManager
    {
    }
}

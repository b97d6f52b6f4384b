// Stand-in for the maker's Common.Logging.Ksn (not available here): plain.
namespace Common.Logging.Ksn
{
    public enum KsnLoggingEvents
    {
        StatisticsCronSettingsGotInvalid,
        StatisticsCronSettingsRestored
    }
}

namespace Common.Logging.Ksn
{
    public static class KsnLoggingEventsExtensions
    {
        public static System.Enum ToCommonLoggingEvent(this KsnLoggingEvents loggingEvent)
        {
            return loggingEvent;
        }
    }
}

// Stand-in for the maker's Common.Logging.Ksn (not available here): plain.
namespace Common.Logging.Ksn
{
    public enum KsnLoggingEvents
    {
        StatisticsCronSettingsGotInvalid,
        StatisticsCronSettingsRestored
    }
}

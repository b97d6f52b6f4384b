// Stand-in for the maker's Statistics.Schema (not available here): plain.
namespace Statistics.Schema
{
    public enum StatisticsLoggerEvents
    {
    }
}

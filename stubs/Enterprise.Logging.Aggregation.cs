// Stand-in for the maker's Enterprise.Logging.Aggregation (not available here): plain.
namespace Enterprise.Logging.Aggregation
{
    public class AggregatingSameTextEntriesGrouperFactory
    {
    }
}

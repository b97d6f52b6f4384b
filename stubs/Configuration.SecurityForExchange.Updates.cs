// Stand-in for the maker's Configuration.SecurityForExchange.Updates (not available here): plain.
namespace Configuration.SecurityForExchange.Updates
{
    public class AntispamUpdaterEventsHandler
    {
    }

    public class BasesStatusWithUpdaterAggregator
    {
    }
}

namespace Configuration.SecurityForExchange.Updates
{
    public interface IAntispamUpdaterTaskSubset
    {
    }
}

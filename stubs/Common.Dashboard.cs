// Stand-in for the maker's Common.Dashboard (not available here): plain.
namespace Common.Dashboard
{
    public interface IContentReputationStatisticsProvider
    {
    }
}

namespace Common.Dashboard
{
    public interface IDashboardDataProvider
    {
    }
}

namespace Common.Dashboard
{
    public class ContentReputationStatisticsProviderStub : global::Common.Dashboard.IContentReputationStatisticsProvider
    {
    }
}

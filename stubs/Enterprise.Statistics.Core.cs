// Stand-in for the maker's Enterprise.Statistics.Core (not available here): plain.
namespace Enterprise.Statistics.Core
{
    public class AntispamMessageProcessorCore
    {
    }

    public interface IStatisticsDataCleaner
    {
    }
}

namespace Enterprise.Statistics.Core
{
    public interface ISettingsSubset
    {
    }
}

// Stand-in for the maker's Configuration.SecurityForExchange.Statistics (not available here): the subset interfaces, served by the configuration's property bag.
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.Statistics
{
    public interface IRenviliaReportGenerationTaskScheduleSettings
    {
    }

    public interface IRenviliaReportGenerationTaskScheduleSettingsSubset
    {
        object GetServerTaskListSubset(string v, SubsetTypeManager subsetTypeManager);
    }
}

// Stand-in for the maker's Statistics.Reports.Model (not available here): plain.
namespace Statistics.Reports.Model
{
    public class StatisticsReportModelBaseParameters
    {
    }
}

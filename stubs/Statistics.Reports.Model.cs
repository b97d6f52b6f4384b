// Stand-in for the maker's Statistics.Reports.Model (not available here): plain.
using Enterprise.Common.Localizing;

namespace Statistics.Reports.Model
{
    public class StatisticsReportModelBaseParameters
    {
        public StatisticsReportModelBaseParameters(IResourceProvider resourceProvider, object v)
        {
        }
    }
}

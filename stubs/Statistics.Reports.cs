// Stand-in for the maker's Statistics.Reports (not available here): plain.
namespace Statistics.Reports
{
    public interface IReportAreaDescriptorProvider
    {
    }

    public class ModelBasedReportTransformerParameters
    {
    }
}

// Stand-in for the maker's Statistics.Reports.Storage (not available here): plain.
namespace Statistics.Reports.Storage
{
    public interface IReportStorage
    {
    }

    public class ReportStorage
    {
    }

    public class ReportTextStorage
    {
    }
}

namespace Statistics.Reports.Storage
{
    public class BasicTaskValueStorageKeySet
    {
    }
}

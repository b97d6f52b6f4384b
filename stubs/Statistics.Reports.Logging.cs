// Stand-in for the maker's Statistics.Reports.Logging (not available here): plain.
namespace Statistics.Reports.Logging
{
    public enum ReportEvents
    {
    }
}

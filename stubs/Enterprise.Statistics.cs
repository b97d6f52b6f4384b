// Stand-in for the maker's Enterprise.Statistics (not available here): plain.
namespace Enterprise.Statistics
{
    public enum ReportLoggingEvents
    {
        ReportQueryTimeout,
        FilterOnFolderType,
        ReportSetNotFound,
        UnsupportedResultsSet,
        AnonymizerValueNotFound,
        AnonymizerMapFilled,
        AnonymizerValueNotFoundDebug,
        ReportRunningTimeTooLong
    }
}

// Stand-in for the maker's Statistics.Reports.Storage (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Threading;
using Enterprise.Configuration;

namespace Statistics.Reports.Storage
{
    public interface IReportStorage
    {
    }

    public class ReportStorage : global::Statistics.Reports.Storage.IReportStorage
    {
        public ReportStorage(ReportTextStorage reportTextStorage, IConfigurationManager configurationManager, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class ReportTextStorage
    {
        public ReportTextStorage(IDatabaseConnectionFactory databaseConnectionFactory)
        {
        }
    }
}

namespace Statistics.Reports.Storage
{
    public class BasicTaskValueStorageKeySet
    {
        public BasicTaskValueStorageKeySet(object update, IJobExecuter jobExecuter, IConfigurationManager configurationManager)
        {
        }
    }
}

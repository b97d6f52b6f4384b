// Stand-in for the maker's Enterprise.Statistics.DataAccessLayer (not available here): plain.
using Enterprise.Common.DatabaseAccess;
using Enterprise.Statistics.Schema;

namespace Enterprise.Statistics.DataAccessLayer
{
    public class StatisticsDataCleaner : global::Enterprise.Statistics.Core.IStatisticsDataCleaner
    {
        public StatisticsDataCleaner(IRenviliaStatisticsSchemaRegistry renviliaStatisticsSchemaRegistry, IDatabaseConnectionFactory databaseConnectionFactory)
        {
        }
    }

    public class StatisticsDataLoader : global::Enterprise.Statistics.Schema.IStatisticsDataLoader
    {
        public StatisticsDataLoader(IDatabaseConnectionFactory databaseConnectionFactory)
        {
        }
    }

    public class StatisticsDataSaver
    {
        public StatisticsDataSaver(IDatabaseConnectionFactory databaseConnectionFactory)
        {
        }
    }
}

namespace Enterprise.Statistics.DataAccessLayer
{
    public class StatisticsComponentDataSink
    {
    }

    public class StatisticsDataSink
    {
    }
}

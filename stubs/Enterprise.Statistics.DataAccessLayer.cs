// Stand-in for the maker's Enterprise.Statistics.DataAccessLayer (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Statistics.Schema;
using ExchangeWebServicesMailSender;
using Statistics.Schema;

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
    public class StatisticsComponentDataSink : global::Enterprise.Statistics.Schema.IStatisticsComponentDataSink
    {
        public StatisticsComponentDataSink(StatisticsDataSink statisticsDataSink, StatisticsSchemaConverter statisticsSchemaConverter, IVerboseLogger verboseLogger)
        {
        }
    }

    public class StatisticsDataSink : global::Enterprise.Statistics.Schema.IStatisticsFlusher
    {
        public StatisticsDataSink(StatisticsDataSaver statisticsDataSaver, ICurrentTimeProvider currentTimeProvider, QueuedJobExecuterFactory queuedJobExecuterFactory, IDelayedJobExecuter delayedJobExecuter, IComponentIdAwareComponentLogger<StatisticsLoggerEvents> componentIdAwareComponentLogger, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}

// Stand-in for the maker's Statistics.Schema (not available here): plain.
using Enterprise.Statistics.Schema;

namespace Statistics.Schema
{
    public enum StatisticsLoggerEvents
    {
    }
}

namespace Statistics.Schema
{
    public class RenviliaStatisticsSchemaRegistry : global::Enterprise.Statistics.Schema.IRenviliaStatisticsSchemaRegistry
    {
        public RenviliaStatisticsSchemaRegistry(StatisticsSchemaConverter statisticsSchemaConverter)
        {
        }

        public StatisticsSchema AntivirusStatisticsSchema { get; set; }
        public StatisticsSchema AntispamStatisticsSchema { get; set; }
        public object AntispamDeferredStatisticsSchema { get; set; }
    }

    public class StatisticsSchemaConverter
    {
    }
}

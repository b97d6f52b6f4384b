// Stand-in for the maker's Statistics.Schema (not available here): plain.
namespace Statistics.Schema
{
    public enum StatisticsLoggerEvents
    {
    }
}

namespace Statistics.Schema
{
    public class RenviliaStatisticsSchemaRegistry
    {
        public RenviliaStatisticsSchemaRegistry(StatisticsSchemaConverter statisticsSchemaConverter)
        {
        }
    }

    public class StatisticsSchemaConverter
    {
    }
}

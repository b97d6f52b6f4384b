// Stand-in for the maker's Enterprise.Statistics.Schema (not available here): plain.
namespace Enterprise.Statistics.Schema
{
    public interface IRenviliaStatisticsSchemaRegistry
    {
    }

    public interface IStatisticsDataLoader
    {
    }

    public interface IStatisticsFlusher
    {
    }

    public class LoggingComponentDataSink
    {
    }

    public enum MessageFilterEvents
    {
    }

    public class StatisticsSchema
    {
    }
}

namespace Enterprise.Statistics.Schema
{
    public interface IStatisticsComponentDataSink
    {
    }
}

// Stand-in for the maker's Enterprise.Statistics.Schema (not available here): plain.
using Enterprise.Common.Logging.Reactive;
using Enterprise.Licensing;

namespace Enterprise.Statistics.Schema
{
    public interface IRenviliaStatisticsSchemaRegistry
    {
        StatisticsSchema AntivirusStatisticsSchema { get; set; }
        StatisticsSchema AntispamStatisticsSchema { get; set; }
        object AntispamDeferredStatisticsSchema { get; set; }
    }

    public interface IStatisticsDataLoader
    {
    }

    public interface IStatisticsFlusher
    {
    }

    public class LoggingComponentDataSink
    {
        public LoggingComponentDataSink(IReactiveEventPublisher<ComponentDataSinkEvents> reactiveEventPublisher, IStatisticsComponentDataSink statisticsComponentDataSink)
        {
        }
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

// Stand-in for the maker's Common.Statistics (not available here): plain.
using Enterprise.Statistics.Schema;
using Statistics.Dashboard;

namespace Common.Statistics
{
    public enum AntivirusStatisticsElementSource
    {
        MailboxAntivirus,
        TransportAntivirus,
        AntivirusEws,
        Transport,
        Mailbox
    }

    public class ComponentStatisticsFetcherParameters
    {
        public ComponentStatisticsFetcherParameters(StatisticsSchema schema, DashboardStatisticsReportModelParameters dashboardStatisticsReportModelParameters, IAggregatedStatisticsFetcher aggregatedStatisticsFetcher, object v)
        {
            ReportModelParameters = dashboardStatisticsReportModelParameters;
        }

        public DashboardStatisticsReportModelParameters ReportModelParameters { get; }
    }

    public interface IAggregatedStatisticsFetcher
    {
    }
}

namespace Common.Statistics
{
    public interface IReportGenerationTaskRunner
    {
    }

    public interface IReportBrowser
    {
    }
}

namespace Common.Statistics
{
    public class StatisticsWriter
    {
        public StatisticsWriter(object transport, LoggingComponentDataSink loggingComponentDataSink, string v)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Statistics.Reports (not available here): plain.
using System;
using Common.Statistics;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using ExchangeWebServicesMailSender;
using Statistics;
using Statistics.Reports;

namespace Enterprise.Statistics.Reports
{
    public interface IReportBuilder
    {
    }

    public interface IReportTransformer
    {
    }

    public class ReportBuilderArguments
    {
        public ReportBuilderArguments(object antispamStatisticsSchema, IReportTransformer transformer, ReportType antispam, object v, ICurrentTimeProvider currentTimeProvider, IReportAreaDescriptorProvider reportAreaDescriptorProvider, IAggregatedStatisticsFetcher aggregatedStatisticsFetcher)
        {
            Transformer = transformer;
            ReportType = antispam;
        }

        public IReportTransformer Transformer { get; }
        public ReportType ReportType { get; }
    }

    public enum ReportDetalization
    {
        Detailed,
        Standard
    }

    public class ReportGenerationTaskArguments
    {
        public ReportGenerationTaskArguments(AggregatedReportBuilder aggregatedReportBuilder, ICurrentTimeProvider currentTimeProvider, object v, ReportGenerationPerformer reportGenerationPerformer, IReportSender reportSender)
        {
        }
    }

    public class ReportGenerationTaskFactory : global::Enterprise.Scheduling.Managing.TaskFactories.StaticTaskFactory
    {
        public ReportGenerationTaskFactory(global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider, Func<object> value, ReportGenerationTaskArguments reportGenerationTaskArguments)
        {
        }
    }

    public class ReportGenerationTasksSchedulesProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public ReportGenerationTasksSchedulesProvider(NextTimeCalculatorFactory nextTimeCalculatorFactory, string v, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Common.Containers.SettingsContainer settingsContainer, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }
}

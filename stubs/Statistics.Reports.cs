// Stand-in for the maker's Statistics.Reports (not available here): plain.
using Common.Statistics;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Notifications.Providers;
using Enterprise.Statistics.Reports;
using Profiles;
using Statistics.Reports.Model;
using Statistics.Reports.Storage;

namespace Statistics.Reports
{
    public interface IReportAreaDescriptorProvider
    {
        object GetReportAreaDescriptor(ReportArea dashboard);
    }

    public class ModelBasedReportTransformerParameters
    {
        public ModelBasedReportTransformerParameters(StatisticsReportModelBaseParameters statisticsReportModelBaseParameters)
        {
        }
    }
}

namespace Statistics.Reports
{
    public class AggregatedReportBuilder
    {
        public AggregatedReportBuilder(IReportBuilder reportBuilder1, IReportBuilder reportBuilder2, IReportBuilder reportBuilder3, IReportBuilder reportBuilder4, IReportBuilder reportBuilder5, IReportBuilder reportBuilder6)
        {
        }
    }

    public class AntispamDetailedReportTransformer : global::Enterprise.Statistics.Reports.IReportTransformer
    {
        public AntispamDetailedReportTransformer(string reportPath, ModelBasedReportTransformerParameters reportTransformerParameters)
        {
        }
    }

    public class AntispamStandardReportTransformer : global::Enterprise.Statistics.Reports.IReportTransformer
    {
        public AntispamStandardReportTransformer(string reportPath, ModelBasedReportTransformerParameters reportTransformerParameters)
        {
        }
    }

    public class AntivirusDetailedReportTransformer : global::Enterprise.Statistics.Reports.IReportTransformer
    {
        public AntivirusDetailedReportTransformer(object reportPath, ModelBasedReportTransformerParameters modelBasedReportTransformerParameters, AntivirusStatisticsElementSource source, bool keepAggregatedAntivirusStatistics)
        {
            ReportPath = reportPath;
            KeepAggregatedAntivirusStatistics = keepAggregatedAntivirusStatistics;
        }

        public object ReportPath { get; }
        public bool KeepAggregatedAntivirusStatistics { get; }
    }

    public class AntivirusStandardReportTransformer : global::Enterprise.Statistics.Reports.IReportTransformer
    {
        public AntivirusStandardReportTransformer(object value, ModelBasedReportTransformerParameters modelBasedReportTransformerParameters, AntivirusStatisticsElementSource source)
        {
            ReportPath = value;
        }

        public object ReportPath { get; }
    }

    public class ReportAreaDescriptorParameters
    {
        public ReportAreaDescriptorParameters(IResourceProvider resourceProvider, IConfigurationManager configurationManager)
        {
        }
    }

    public class ReportAreaDescriptorProvider : global::Statistics.Reports.IReportAreaDescriptorProvider
    {
        public ReportAreaDescriptorProvider(ReportAreaDescriptorParameters reportAreaDescriptorParameters)
        {
        }

        public object GetReportAreaDescriptor(ReportArea dashboard)
        {
            return default;
        }
    }

    public class ReportBrowser : global::Common.Statistics.IReportBrowser
    {
        public ReportBrowser(IConfigurationManager configurationManager)
        {
        }
    }

    public class ReportBuilder : global::Enterprise.Statistics.Reports.IReportBuilder
    {
        public ReportBuilder(ReportBuilderArguments arguments)
        {
            Arguments = arguments;
        }

        public ReportBuilderArguments Arguments { get; }
    }

    public class ReportFileNameGenerator
    {
    }

    public class ReportGenerationPerformer
    {
        public ReportGenerationPerformer(IReportStorage reportStorage, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class ReportGenerationTaskRunner : global::Common.Statistics.IReportGenerationTaskRunner
    {
        public ReportGenerationTaskRunner(ReportGenerationTaskArguments reportGenerationTaskArguments, IConfigurationManager configurationManager)
        {
        }
    }

    public class ReportGenerator
    {
        public ReportGenerator(object value, ReportBuilderProvider reportBuilderProvider)
        {
        }
    }
}

namespace Statistics.Reports
{
    public enum ReportType
    {
        Antispam,
        Transport,
        Mailbox
    }
}

// Stand-in for the maker's Statistics.Reports (not available here): plain.
namespace Statistics.Reports
{
    public interface IReportAreaDescriptorProvider
    {
    }

    public class ModelBasedReportTransformerParameters
    {
    }
}

namespace Statistics.Reports
{
    public class AggregatedReportBuilder
    {
    }

    public class AntispamDetailedReportTransformer
    {
    }

    public class AntispamStandardReportTransformer
    {
    }

    public class AntivirusDetailedReportTransformer
    {
    }

    public class AntivirusStandardReportTransformer
    {
    }

    public class RenviliaReportGenerationSettingsContainer
    {
    }

    public class ReportAreaDescriptorParameters
    {
    }

    public class ReportAreaDescriptorProvider
    {
    }

    public class ReportBrowser
    {
    }

    public class ReportBuilder
    {
    }

    public class ReportFileNameGenerator
    {
    }

    public class ReportGenerationPerformer
    {
    }

    public class ReportGenerationTaskRunner
    {
    }

    public class ReportGenerator
    {
    }
}

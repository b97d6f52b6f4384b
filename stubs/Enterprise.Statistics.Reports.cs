// Stand-in for the maker's Enterprise.Statistics.Reports (not available here): plain.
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
    }

    public class ReportDetalization
    {
    }

    public class ReportGenerationTaskArguments
    {
    }

    public class ReportGenerationTaskFactory
    {
    }

    public class ReportGenerationTasksSchedulesProvider
    {
    }
}

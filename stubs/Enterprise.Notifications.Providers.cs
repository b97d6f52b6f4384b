// Stand-in for the maker's Enterprise.Notifications.Providers (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Statistics.Reports;

namespace Enterprise.Notifications.Providers
{
    public class EnvironmentEntityProvider
    {
        public EnvironmentEntityProvider(EmptyEntitiesProvider emptyEntitiesProvider, IResourceProvider resourceProvider)
        {
        }
    }

    public interface IInterceptorSpecificInformationProvider
    {
    }

    public class ReportBuilderProvider
    {
        public ReportBuilderProvider(IReportBuilder reportBuilder1, IReportBuilder reportBuilder2, IReportBuilder reportBuilder3, IReportBuilder reportBuilder4, IReportBuilder reportBuilder5, IReportBuilder reportBuilder6)
        {
        }
    }
}

namespace Enterprise.Notifications.Providers
{
    public class EmptyEntitiesProvider
    {
    }

    public class TicksCountProvider : global::Enterprise.Common.PerformanceCounters.ITicksCountProvider
    {
    }
}

namespace Enterprise.Notifications.Providers
{
    public static class EnterpriseResourcesStringsResourceProviderHelper
    {
        public static string GetString_Antivirus_BackgroundScanTask(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antivirus_BackgroundScanTask", arguments);
        }
    }
}

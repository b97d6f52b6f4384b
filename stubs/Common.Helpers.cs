// Stand-in for the maker's Common.Helpers (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Updater.Tasks.Interfaces;

namespace Common.Helpers
{
    public static class ServicePointManagerHelper
    {
        public static void ConfigureServicePointManager(bool checkCertificateRevocationList)
        {
        }
    }
}

namespace Common.Helpers
{
    public static class TaskHelper
    {
        public static object CreateUpdaterTaskDependencies(IConfigurationManager configurationManager, IDelayedJobExecuter delayedJobExecuter, IEventLogLogger eventLogLogger, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, global::Enterprise.Common.Logging.IComponentLogger componentLogger, IPathResolver pathResolver, IFileOperator fileOperator, object value9, ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, ICurrentTimeProvider currentTimeProvider, object v1, object v2, object v3, object v4, object v5, object uniqueNumberProvider, object value10, object informationSourceUpdateCronKey)
        {
            return default;
        }
    }
}

// Stand-in for the maker's Watchdog.Implementation.PostMortemDebugging (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Interop.PostMortemDebugging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration;

namespace Watchdog.Implementation.PostMortemDebugging
{
    public class ConfigurableCrashDumpCreatingUnhandledExceptionFilter
    {
        public ConfigurableCrashDumpCreatingUnhandledExceptionFilter(CrashDumpCreator crashDumpCreator, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider, object v, ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, IProcessFailureEventSaver processFailureEventSaver)
        {
        }

        public object LoggerFolderSettings { get; set; }
    }
}

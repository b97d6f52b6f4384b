// Stand-in for the maker's BusinessRules.Scanning (not available here): plain.
using System;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Logging;
using Enterprise.Scheduling.Remote;
using Enterprise.Statistics.Core;
using ExchangeWebServicesMailSender;
using Statistics;

namespace BusinessRules.Scanning
{
    public interface IDeadlockWatcher
    {
    }
}

namespace BusinessRules.Scanning
{
    public class AntivirusBackgroundScanningRemoteTaskManager : global::Common.Scheduling.IAntivirusBackgroundScanningRemoteTaskManager
    {
        public AntivirusBackgroundScanningRemoteTaskManager(IRemoteTaskManager remoteTaskManager, global::BusinessRules.Antivirus.ScanningTaskEventHandlers.IAntivirusScanningTaskEventsLogger antivirusScanningTaskEventsLogger)
        {
        }
    }

    public class AntivirusOnDemandScanningRemoteTaskManager : global::Common.Scheduling.IAntivirusOnDemandScanningRemoteTaskManager
    {
        public AntivirusOnDemandScanningRemoteTaskManager(IRemoteTaskManager remoteTaskManager, global::BusinessRules.Antivirus.ScanningTaskEventHandlers.IAntivirusScanningTaskEventsLogger antivirusScanningTaskEventsLogger)
        {
        }
    }

    public class AverageScanTimeSamplesCalculator
    {
        public object ClearSamples()
        {
            return default;
        }
    }

    public class DeadlockWatcher : global::BusinessRules.Scanning.IDeadlockWatcher
    {
        public DeadlockWatcher(IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan, ICrashDumpCreator crashDumpCreator, ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, IProcessFailureEventSaver processFailureEventSaver)
        {
        }
    }

    public interface IVsapiScanningSettings2
    {
    }

    public interface IWatchdogCustomService
    {
    }

    public class KsnServiceSideFailureStatisticsSenderTask
    {
        public KsnServiceSideFailureStatisticsSenderTask(FailureStatisticsFilter failureStatisticsFilter, ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, IProcessFailureEventSaver processFailureEventSaver)
        {
        }

        public void Execute()
        {
        }
    }

    public class KsnStatisticSenderTask
    {
        public KsnStatisticSenderTask(Func<object> value1, object value2, RemoteAccessTokenProvider remoteAccessTokenProvider, AntivirusStatistics.ISettingsSubset settingsSubset1, BackgroundScanningStatistics.ISettingsSubset settingsSubset2, AntispamStatistics.ISettingsSubset settingsSubset3, AttachmentFilteringStatistics.ISettingsSubset settingsSubset4, AntiphishingStatistics.ISettingsSubset settingsSubset5, ISettingsSubset settingsSubset6, KsnStatisticsFilter ksnStatisticsFilter, KsnUsageStatisticSender ksnUsageStatisticSender, IStatisticsDataCleaner statisticsDataCleaner, BackgroundTaskJobExceptionHandlingStrategy backgroundTaskJobExceptionHandlingStrategy, IVerboseLogger verboseLogger, object value3)
        {
        }

        public static readonly System.TimeSpan DefaultExecuteInterval = System.TimeSpan.FromHours(1);

        public void Execute()
        {
        }
    }

    public class KsnStatisticsFilter
    {
    }

    public class KsnUsageStatisticSender
    {
        public KsnUsageStatisticSender(object value1, Func<bool> value2, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class ProactiveOutOfMemoryExceptionThrowerTask
    {
        public ProactiveOutOfMemoryExceptionThrowerTask(ProactiveOutOfMemoryExceptionThrower proactiveOutOfMemoryExceptionThrower)
        {
        }

        public void Execute()
        {
        }
    }

    public class RemoteAccessTokenProvider
    {
    }
}

namespace BusinessRules.Scanning
{
    public enum AntivirusScanningTaskType
    {
        BackgroundScanning,
        OnDemandScanning
    }

    public static class ResourcesBrandInvariantResourceProviderHelper
    {
        public static string GetString_Antispam_NewHeaderName_Info(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_Info", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_InterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_InterceptorStatus", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_Method(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_Method", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_OutboundInterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_OutboundInterceptorStatus", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_Rate(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_Rate", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_Status(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_Status", arguments);
        }

        public static string GetString_Antispam_NewHeaderName_Version(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antispam_NewHeaderName_Version", arguments);
        }

        public static string GetString_Logging_ServerLogPrefix(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Logging_ServerLogPrefix", arguments);
        }

        public static string GetString_PerformanceCounters_AntispamCategoryName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PerformanceCounters_AntispamCategoryName", arguments);
        }
    }
}

namespace BusinessRules.Scanning
{
    public enum WorkingModeState
    {
        EnterprisePluginMode
    }
}

// Stand-in for the maker's BusinessRules.Antivirus (not available here): plain.
using System;
using Enterprise.Common.Localizing;
using Enterprise.Scanning.Antivirus;
using InterceptorContext;

namespace BusinessRules.Antivirus
{
    public interface IAntivirusTransportMessage
    {
    }
}

namespace BusinessRules.Antivirus
{
    public class TransportAntivirusSettings : global::BusinessRules.Antivirus.AntivirusSettings<Configuration.SecurityForExchange.Antivirus.ITransportAntivirusActionSettings2>
    {
        public object TransportAttachmentFilteringSettings { get; set; }
        public object TransportRuleBasedGroupExpandedUsersAttachmentFilteringRules { get; set; }
        public object TransportGeneralSettings { get; set; }
        public object TransportActionSettings { get; set; }
        public object AntivirusSubjectPrefixSettings { get; set; }
        public object BulkMessagesFilteringSenderScanExclusions { get; set; }
        public object BulkMessagesFilteringSettings { get; set; }
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusSettings<T>
    {
        public FilterAction ErrorFilterAction { get; set; }
        public FilterAction TimeoutFilterAction { get; set; }
        public AntivirusPerformanceSettings PerformanceSettings { get; set; }
        public object CommonSettings { get; set; }
        public object KsnCloudSettingsSubset { get; set; }
        public object ExclusionSettings { get; set; }
        public object ExcludedEmailAddressesSettings { get; set; }
        public object UpdateStatus { get; set; }
        public object LicensingStatus { get; set; }
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusEngineLogger<T1, T2>
    {
        public AntivirusEngineLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider, object value)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class AntivirusModuleChecker : global::Common.Configuration.Diagnostics.IModuleChecker
    {
        public AntivirusModuleChecker(global::Enterprise.Common.Logging.IComponentLogger componentLogger, AntivirusScannerStatusProvider antivirusScannerStatusProvider, object v, IResourceProvider resourceProvider)
        {
        }
    }

    public class AntivirusPerformanceSettings
    {
        public bool SkipRepeatedScanning { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public class AntivirusStampModifier<T>
    {
        public AntivirusStampModifier(TransportAntivirusSettings transportAntivirusSettings)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace BusinessRules.Antivirus
{
    public class AntivirusPerformanceCounterSet
    {
        public static readonly AntivirusPerformanceCounterSet Instance = new AntivirusPerformanceCounterSet();
    }
}

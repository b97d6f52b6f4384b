// Stand-in for the maker's BusinessRules.Antispam (not available here): plain.
using BusinessRules.Antispam.Statistics;
using Common.UserScanExclusion;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration;
using Enterprise.Scheduling;
using InterceptorContext;
using InterceptorContext.Containers;
using Updater.BusinessRules.SecurityForExchange;

namespace BusinessRules.Antispam
{
    public class AntispamConfigurationProvider
    {
        public AntispamConfigurationProvider(IConfigurationManager configurationManager, object v1, ProductFeaturesFunctionalityChecker productFeaturesFunctionalityChecker, bool v2)
        {
        }

        public object GeneralSettings { get; set; }
        public object AdvancedSettings { get; set; }
        public object PerformanceSettings { get; set; }
        public object ActionSettings { get; set; }
        public object AntiphishingSettings { get; set; }
        public object AntispamReceiversEmailExclusionList { get; set; }
        public object AntispamBlacklistSettings { get; set; }
        public object AntispamWhitelistSettings { get; set; }
        public object MassMailReceiversEmailExclusionList { get; set; }
        public object DnsBlacklistSettings { get; set; }
        public object SpamUrlRealtimeBlocklistSettings { get; set; }
        public object KsnCloudSettingsSubset { get; set; }
        public object MoebiusSettings { get; set; }
        public object UpdateStatus { get; set; }
        public object SenderIpAddressBlacklist { get; set; }

        public object GetClientIPWhitelist()
        {
            return default;
        }
    }
}

namespace BusinessRules.Antispam
{
    public class AntispamMessageSclModifier<T>
    {
        public AntispamMessageSclModifier(AntispamConfigurationProvider antispamConfigurationProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace BusinessRules.Antispam
{
    public class AntispamBasesBackuper : global::Enterprise.Updater.Tasks.IBasesBackuper
    {
        public AntispamBasesBackuper(BasesBackuperArguments basesBackuperArguments)
        {
        }
    }

    public class AntispamTransportProcessor : global::InterceptorContext.IAntispamTransportProcessor
    {
        public AntispamTransportProcessor(IMessageProcessor<IAntispamTransportMessage> messageProcessor, IReactiveEventPublisher<InterceptorEvents> emptyReactiveEventPublisher, object v, EmptyMessageProcessingResultLogger emptyMessageProcessingResultLogger)
        {
        }
    }

    public class AntispamUpdaterEventsHandlerParameters
    {
        public AntispamUpdaterEventsHandlerParameters(string v, AntispamCompiler antispamCompiler, AntispamCompilationArtifactsCheckingBasesSmokeTester antispamCompilationArtifactsCheckingBasesSmokeTester)
        {
        }
    }

    public class GroupExpandedAntispamReceiversWhitelistSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public GroupExpandedAntispamReceiversWhitelistSubsetProvider(GroupExpandedUserScanExclusionsProviderArguments<IAntispamWhitelistSettings2> groupExpandedUserScanExclusionsProviderArguments)
        {
        }
    }
}

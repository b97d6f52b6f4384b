// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Protection.ViewModel (not available here): plain.
using Common.Containers;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Dialogs.OnDemandMailboxScanning;
using Ui.Mmc.Implementation.Nodes.Protection.AttachmentFiltering.ViewModel;
using Ui.Mmc.Implementation.ViewModel.Features;

namespace Ui.Mmc.Implementation.Nodes.Protection.ViewModel
{
    public class AntispamProtectionViewModel
    {
        public AntispamProtectionViewModel(IResourceProvider resourceProvider, AntispamKsnSettingsViewModel antispamKsnSettingsViewModel, AntispamWhitelistViewModel antispamWhitelistViewModel, AntispamBlacklistViewModel antispamBlacklistViewModel, AntispamSubsetsContainer antispamSubsetsContainer)
        {
        }

        public DnsListViewModel CustomDNSBLList { get; set; }
        public DnsListViewModel CustomSURBLList { get; set; }
    }

    public class HubProtectionViewModel
    {
        public HubProtectionViewModel(TransportAntivirusProtectionViewModel transportAntivirusProtectionViewModel, AntispamProtectionViewModel antispamProtectionViewModel, AttachmentFilteringSettingsViewModel attachmentFilteringSettingsViewModel, BulkMessagesFilteringSettingsViewModel bulkMessagesFilteringSettingsViewModel, object value)
        {
        }
    }

    public class MailboxAntivirusProtectionCommonSettingsViewModel
    {
        public MailboxAntivirusProtectionCommonSettingsViewModel(IResourceProvider resourceProvider, VsapiScanningSettingsContainer vsapiScanningSettingsContainer)
        {
        }

        public object StopScanningSettings { get; set; }
        public object MailboxActionSettings { get; set; }
    }

    public class MailboxAntivirusProtectionViewModel
    {
        public MailboxAntivirusProtectionViewModel(MailboxAntivirusProtectionCommonSettingsViewModel mailboxAntivirusProtectionCommonSettingsViewModel, StoragesForBackgroundScanningSelectionViewModel storagesForBackgroundScanningSelectionViewModel, MailboxBackgroundScanningViewModel mailboxBackgroundScanningViewModel, MailboxOnDemandScanningViewModel mailboxOnDemandScanningViewModel, IResourceProvider resourceProvider)
        {
        }

        public object MailboxClusteringMode { get; set; }
    }

    public class ProtectionPaneViewModel
    {
        public ProtectionPaneViewModel(AntivirusGeneralSettingsViewModel antivirusGeneralSettingsViewModel, MailboxAntivirusProtectionViewModel mailboxAntivirusProtectionViewModel, HubProtectionViewModel hubProtectionViewModel, IFeaturesViewModel featuresViewModel, ProfileCentralizationViewModel profileCentralizationViewModel)
        {
        }
    }

    public class TransportAntivirusProtectionViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public TransportAntivirusProtectionViewModel(IResourceProvider resourceProvider)
        {
        }

        public object TransportGeneralSettings { get; set; }
        public object ActionSettings { get; set; }
        public object SubjectPrefixSubset { get; set; }
        public object DeploymentInformation { get; set; }
    }
}

// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.ViewModel (not available here): plain.
using System;
using System.Collections.Generic;
using System.Windows;
using BackupServices.ClientFacade;
using Common.Containers;
using Configuration.SecurityForExchange.Antivirus;
using Enterprise.Common;
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.KsnAgreement;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using PostInstallationWizard.Ui.ViewModel;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;
using Ui.Mmc.Implementation.Dialogs.OnDemandMailboxScanning;
using Ui.Mmc.Implementation.ViewModel.Features;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class AdObjectPicker : global::Enterprise.Ui.Mmc.Presentation.ActiveDirectory.IAdObjectPicker
    {
    }

    public class DelegatingViewFactory : global::PostInstallationWizard.Ui.ViewModel.IViewFactory
    {
        public DelegatingViewFactory(Func<System.Windows.Controls.UserControl> createView)
        {
        }
    }

    public class SaveOnModifyBinder
    {
        public SaveOnModifyBinder(SyncPersistenceManager syncPersistenceManager)
        {
        }
    }

    public class KsnSettingsViewModel
    {
        public KsnSettingsViewModel(KsnAgreementDialog ksnAgreementDialog, ChooseFolderDialog chooseFolderDialog, SilentableUserNotifier silentableUserNotifier, HelpPresenter helpPresenter, IResourceProvider resourceProvider)
        {
        }

        public object KsnCloudSettingsSubset { get; set; }
    }

    public class AntispamBlacklistViewModel : global::Enterprise.Configuration.Validation.ILoader
    {
        public AntispamBlacklistViewModel(object value)
        {
        }
    }

    public class AntispamKsnSettingsViewModel
    {
        public AntispamKsnSettingsViewModel(AntispamSubsetsContainer antispamSubsetsContainer, object v)
        {
        }

        public object ContentReputationSettings { get; set; }
        public object KsnCloudSettingsSubset { get; set; }
    }

    public class AntispamWhitelistViewModel : global::Enterprise.Configuration.Validation.ILoader
    {
        public AntispamWhitelistViewModel(object value)
        {
        }
    }

    public class AntivirusGeneralSettingsViewModel
    {
        public AntivirusGeneralSettingsViewModel(string v, KsnSettingsViewModel<ICommonAntivirusSettings2> ksnSettingsViewModel, IResourceProvider resourceProvider, DialogPresenter dialogPresenter, HelpExecuter helpExecuter, object value1, object value2)
        {
        }

        public AdObjectsEditableListViewModel ExcludedEmailAddresses { get; set; }
        public SubsetEditableListViewModel ExcludedFileMasks { get; set; }
        public object ExclusionSettings { get; set; }
        public object AntivirusReplacementFileContentSubset { get; set; }
        public object AttachmentFilteringReplacementFileContentSubset { get; set; }
        public object DeploymentInformation { get; set; }
    }

    public class DnsListViewModel
    {
        public DnsListViewModel(SubsetEditableListViewModelParameters subsetEditableListViewModelParameters, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class EditableItemsViewModel
    {
    }

    public class EditingViewModel<T>
    {
    }

    public class ErrorViewModel
    {
    }

    public class FileTypesViewModel
    {
    }

    public interface IErrorViewModelPresenter
    {
    }

    public interface IUIElementPresenter
    {
        UIElement PresentUIElement(UIElement uIElement);
        UIElement PresentUIElement(ErrorResultPane errorResultPane);
    }

    public class KsnSettingsViewModel<T>
    {
        public KsnSettingsViewModel(object v)
        {
        }

        public object KsnCloudSettingsSubset { get; set; }
        public object KsnSettings { get; set; }
    }

    public class MailboxBackgroundScanningProgressViewModel
    {
        public MailboxBackgroundScanningProgressViewModel(IJobExecuter jobExecuter, IUiJobExecuter uiJobExecuter, IAsyncRemoteTaskOperator asyncRemoteTaskOperator, IConfigurationManager configurationManager, IResourceProvider resourceProvider, IMailboxScanningInformationBase mailboxScanningInformationBase)
        {
        }
    }

    public class MailboxBackgroundScanningViewModel
    {
        public MailboxBackgroundScanningViewModel(MailboxBackgroundScanningTogglerViewModel mailboxBackgroundScanningTogglerViewModel, MailboxBackgroundScanningProgressViewModel mailboxBackgroundScanningProgressViewModel, IResourceProvider resourceProvider, VsapiScanningSettingsContainer vsapiScanningSettingsContainer)
        {
        }

        public object ScanningSchedule { get; set; }
        public object ScanningAgeLimitSettings { get; set; }
    }

    public class StoragesForBackgroundScanningSelectionViewModel
    {
        public StoragesForBackgroundScanningSelectionViewModel(IResourceProvider resourceProvider, SubsetTypeManager subsetTypeManager)
        {
        }

        public object ExchangeStorages { get; set; }
        public object GlobalExchangeStoreStates { get; set; }
    }

    public class ViewModelBasedErrorPresenter
    {
        public ViewModelBasedErrorPresenter(object value)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class ClaimNotSpamRequestViewModel
    {
    }

    public class FiltersViewModel
    {
        public FiltersViewModel(TypedQuarantineMetadataFilterExpressionFactory typedQuarantineMetadataFilterExpressionFactory, BackupFilterSerializer backupFilterSerializer)
        {
        }
    }

    public class PostLoadViewModelAdjuster : global::Enterprise.Configuration.Validation.ILoader
    {
        public PostLoadViewModelAdjuster(FilteredBackupDataViewModel filteredBackupDataViewModel, ISynchronizationContext synchronizationContext, ContextActionsProvider contextActionsProvider)
        {
        }
    }

    public class SendToCustomAddressesRequestViewModel
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class ProtectionViewModel
    {
        public ProtectionViewModel(Features[] features, AntispamAndAntivirusAutoUpdatesViewModel antispamAndAntivirusAutoUpdatesViewModel)
        {
        }

        public System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> GetPersistedProperies { get; } = Array.Empty<System.Reflection.PropertyInfo>();
    }

    public class ViewPresenter
    {
        public ViewPresenter(Dictionary<object, IViewFactory> dictionary)
        {
        }
    }
}

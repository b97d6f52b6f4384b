// Stand-in for the maker's Ui.Mmc.Implementation.Dialogs.OnDemandMailboxScanning (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;

namespace Ui.Mmc.Implementation.Dialogs.OnDemandMailboxScanning
{
    public interface IBackgroundScanningInformationSubset2 : IMailboxScanningInformationBase
    {
    }

    public interface IMailboxScanningInformationBase
    {
    }

    public interface IOnDemandScanningInformationSubset : IMailboxScanningInformationBase
    {
    }

    public class MailboxOnDemandScanningProgressViewModel
    {
        public MailboxOnDemandScanningProgressViewModel(IJobExecuter jobExecuter, IUiJobExecuter uiJobExecuter, IAsyncRemoteTaskOperator asyncRemoteTaskOperator, IConfigurationManager configurationManager, IResourceProvider resourceProvider, IMailboxScanningInformationBase mailboxScanningInformationBase)
        {
        }
    }

    public class MailboxOnDemandScanningTogglerViewModel
    {
        public MailboxOnDemandScanningTogglerViewModel(IAsyncRemoteTaskOperator asyncRemoteTaskOperator, IResourceProvider resourceProvider, IPersistenceManager persistenceManager, SilentableUserNotifier silentableUserNotifier)
        {
        }
    }

    public class MailboxOnDemandScanningViewModel
    {
        public MailboxOnDemandScanningViewModel(MailboxOnDemandScanningTogglerViewModel mailboxOnDemandScanningTogglerViewModel, MailboxOnDemandScanningProgressViewModel mailboxOnDemandScanningProgressViewModel, OnDemandScanningItemsChoosingDialog onDemandScanningItemsChoosingDialog, OnDemandScanningSettingsContainer onDemandScanningSettingsContainer)
        {
        }
    }

    public class OnDemandScanningItemsChoosingDialog
    {
        public OnDemandScanningItemsChoosingDialog(IResourceProvider resourceProvider, DialogPresenter dialogPresenter, HelpExecuter helpExecuter, IAdObjectPicker adObjectPicker, SubsetTypeManager subsetTypeManager, PublicFolderChoosingDialog publicFolderChoosingDialog, OnDemandScanningSettingsContainer onDemandScanningSettingsContainer)
        {
        }
    }

    public class OnDemandScanningSettingsContainer : global::Common.Containers.SettingsContainer
    {
    }
}

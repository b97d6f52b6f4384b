// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel (not available here): plain.
using BackupServices.ClientFacade;
using Common.Services;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel
{
    public class BackupAspectUiStateManager
    {
        public BackupAspectUiStateManager(FilteredBackupDataViewModel filteredBackupDataViewModel, IResourceProvider resourceProvider)
        {
        }
    }

    public class ServerBackupPresentationProvider : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.IBackupPresentationProvider
    {
        public ServerBackupPresentationProvider(IServerBackupPresentation serverBackupPresentation)
        {
        }

        public object GetBackupPresentation()
        {
            return default;
        }
    }

    public class ProfileBackupPresentationProvider : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.IBackupPresentationProvider
    {
        public ProfileBackupPresentationProvider(IProviderFactory providerFactory, IResourceProvider resourceProvider, IConfigurationManager configurationManager1, IConfigurationManager configurationManager2, SubsetTypeManager subsetTypeManager, string profileName, HelpExecuter helpExecuter, DialogPresenter dialogPresenter)
        {
        }

        public object GetBackupPresentation()
        {
            return default;
        }
    }
}

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel
{
    public class FilteredBackupDataView : global::System.Windows.Controls.UserControl
    {
    }

    public class FilteredProfileBackupDataViewModel : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils.FilteredBackupDataViewModel
    {
        public FilteredProfileBackupDataViewModel(FilteredBackupDataViewModelArguments filteredBackupDataViewModelArguments, ProfileBackupPresentationProvider profileBackupPresentationProvider)
        {
        }
    }

    public interface IBackupViewAspectSubset
    {
    }

    public class ProfileFilteredBackupDataView : global::System.Windows.Controls.UserControl
    {
    }
}

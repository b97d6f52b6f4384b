// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Configuration.ViewModel (not available here): plain.
using Common.Configuration.ExportImport;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Ui.Mmc.Implementation.Controls.Configuration.ViewModel
{
    public class AccessControlViewModel
    {
        public AccessControlViewModel(IResourceProvider resourceProvider, IAdObjectPicker adObjectPicker, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, DirectoryEntryFactory directoryEntryFactory, IUiJobExecuter uiJobExecuter, IProductUserRoles productUserRoles, SubsetTypeManager subsetTypeManager, string profileName)
        {
        }

        public object ProfilesRolesListSubset { get; set; }
    }

    public class BackupConfigurationViewModel
    {
        public object ConfigurationSubset { get; set; }
    }

    public class ConfigurationExportImportViewModel
    {
        public ConfigurationExportImportViewModel(ConfigurationExportImportViewModelParameters configurationExportImportViewModelParameters)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Controls.Configuration.ViewModel
{
    public class ConfigurationExportImportViewModelParameters
    {
        public ConfigurationExportImportViewModelParameters(ExportSubsetsProvider exportSubsetsProvider, StandaloneServerConfigurationExporter standaloneServerConfigurationExporter, ProfileConfigurationExporter profileConfigurationExporter, StandaloneServerConfigurationImporter standaloneServerConfigurationImporter, ProfileConfigurationImporter profileConfigurationImporter, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IResourceProvider resourceProvider, object value, string v, ProfileCentralizationViewModel profileCentralizationViewModel, IErrorViewModelPresenter errorViewModelPresenter)
        {
        }
    }
}

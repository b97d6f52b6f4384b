// Stand-in for the maker's Ui.Mmc.Implementation.ViewModel.Features (not available here): plain.
using Configuration.SecurityForExchange.Antispam.Engine;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using System.ComponentModel;
using System.Globalization;
using System;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;
using Ui.Mmc.Implementation.Nodes.Protection.BlackAndWhiteListsImportExport;
using Ui.Mmc.Implementation.Nodes.Updater.ViewModel;

namespace Ui.Mmc.Implementation.ViewModel.Features
{
    public class BasesDistributionViewModel
    {
        public BasesDistributionViewModel(BasesUpdateViewModelArguments basesUpdateViewModelArguments, AntispamBasesIssueDateViewModel antispamBasesIssueDateViewModel)
        {
        }

        public object DistributedStorageSources { get; set; }
        public object BasesDistributionSettings { get; set; }
        public object Status { get; set; }
    }

    public class FeaturesViewModel : global::Ui.Mmc.Implementation.ViewModel.Features.IFeaturesViewModel
    {
        public object Model { get; set; }
    }

    public interface IFeaturesViewModel
    {
    }
}

namespace Ui.Mmc.Implementation.ViewModel.Features
{
    public class AntispamBasesIssueDateViewModel
    {
        public AntispamBasesIssueDateViewModel(IResourceProvider resourceProvider, IBasesAgeStatusCalculator basesAgeStatusCalculator)
        {
        }
    }

    public class AntispamBlacklistItemViewModel
    {
        public string ItemValue { get; set; }
    }

    public class AntispamExclusionsViewModelArguments<T1, T2>
    {
        public AntispamExclusionsViewModelArguments(object value1, SortDescription sortDescription, IResourceProvider resourceProvider, CultureInfo cultureInfo, SilentableConfirmationRequester silentableConfirmationRequester, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, ICurrentTimeProvider currentTimeProvider, string v, IObjectCreator objectCreator, SettingsDialogPresenter settingsDialogPresenter, IConfigurationManager configurationManager, IUiJobExecuter uiJobExecuter, SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, BlacklistFileToIdentifiableListReaderWriter blacklistFileToIdentifiableListReaderWriter, Func<object> antispamBlackListModifier, object value3, AntispamExclusionItemsListImportPerformer<IAntispamBlacklistItem> antispamExclusionItemsListImportPerformer)
        {
        }
    }

    public class AntispamWhitelistItemViewModel
    {
        public string ItemValue { get; set; }
    }

    public class AntispamWhitelistViewModelArguments
    {
        public AntispamWhitelistViewModelArguments(object value1, SortDescription sortDescription, IResourceProvider resourceProvider, CultureInfo cultureInfo, Func<object> antispamWhiteListModifier, SilentableConfirmationRequester silentableConfirmationRequester, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, ICurrentTimeProvider currentTimeProvider, string v, IObjectCreator objectCreator, SettingsDialogPresenter settingsDialogPresenter, IAdObjectPicker adObjectPicker, object value3, IConfigurationManager configurationManager, DirectoryEntryFactory directoryEntryFactory, IUiJobExecuter uiJobExecuter, SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, AntispamExclusionItemsListImportPerformer<IAntispamWhitelistItem> antispamExclusionItemsListImportPerformer, WhitelistFileToIdentifiableListReaderWriter whitelistFileToIdentifiableListReaderWriter)
        {
        }
    }

    public class AntivirusBasesIssueDateViewModel
    {
        public AntivirusBasesIssueDateViewModel(IResourceProvider resourceProvider, IBasesAgeStatusCalculator basesAgeStatusCalculator)
        {
        }
    }

    public class BlacklistItemEditDialogViewModel
    {
    }

    public class KeywordListViewModel
    {
    }

    public class MailboxBackgroundScanningTogglerViewModel
    {
        public MailboxBackgroundScanningTogglerViewModel(IAsyncRemoteTaskOperator asyncRemoteTaskOperator, IResourceProvider resourceProvider)
        {
        }
    }

    public class WhitelistItemEditDialogViewModel
    {
    }
}

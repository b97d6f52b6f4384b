// Stand-in for the maker's Enterprise.Configuration.Validation (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;

namespace Enterprise.Configuration.Validation
{
    public class FileMasksEditor
    {
        public FileMasksEditor(IResourceProvider resourceProvider, IDataEditDialogPresenter dataEditDialogPresenter, IBlockingQueue<EditingViewModel<EditableItemsViewModel>> blockingQueue, SubsetEditableListViewModelParameters subsetEditableListViewModelParameters)
        {
        }
    }

    public class FontStylesDescriber
    {
        public object ResultPaneFontFamily { get; set; }
        public object ResultPaneFontSize { get; set; }

        public static FontStylesDescriber CreateProductCultureSpecificFontStylesProvider()
        {
            return new FontStylesDescriber();
        }
    }

    public interface IEmailConfigurationProvider
    {
    }

    public interface ILoader
    {
    }

    public static class LoaderExtensions
    {
        public static IPersistenceManager ConvertToLoadOnlyPersistenceManager(this ILoader loader)
        {
            return new global::Enterprise.Configuration.Persistence.PersistenceManagerAggregator(false, Array.Empty<IPersistenceManager>());
        }
    }

    public class ScheduledReportSettingsValidator : global::Enterprise.Configuration.Validation.ISubsetValidator
    {
        public ScheduledReportSettingsValidator(IResourceProvider resourceProvider, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class SilentableConfirmationRequester : global::Enterprise.Configuration.IConfirmationRequester
    {
        protected SilentableConfirmationRequester()
        {
        }

        public SilentableConfirmationRequester(DialogPresenter dialogPresenter, IResourceProvider resourceProvider)
        {
        }
    }
}

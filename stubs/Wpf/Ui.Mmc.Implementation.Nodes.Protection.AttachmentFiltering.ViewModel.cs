// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Protection.AttachmentFiltering.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration.FormatRecognizer;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;

namespace Ui.Mmc.Implementation.Nodes.Protection.AttachmentFiltering.ViewModel
{
    public class AttachmentFilteringSettingsViewModel
    {
        public AttachmentFilteringSettingsViewModel(SubsetTypeManager subsetTypeManager, FileMasksEditor fileMasksEditor, KeywordsEditor keywordsEditor, FileTypeFormatsStringBuilder fileTypeFormatsStringBuilder, FileFormatsChooseDialog fileFormatsChooseDialog, IDataEditDialogPresenter dataEditDialogPresenter, IBlockingQueue<EditingViewModel<AdObjectsEditableListViewModel>> blockingQueue, IResourceProvider resourceProvider, AdObjectsEditableListViewModelParameters parameters, IXmlSerializerProvider xmlSerializerProvider, IAdObjectPicker adObjectPicker)
        {
        }

        public object AttachmentFilteringSettings { get; set; }
        public object DeploymentInformation { get; set; }
    }

    public class BulkMessagesFilteringSettingsViewModel
    {
        public BulkMessagesFilteringSettingsViewModel(AdObjectsEditableListViewModel adObjectsEditableListViewModel, IResourceProvider resourceProvider)
        {
        }

        public object BulkMessagesFilteringSettings { get; set; }
        public object DeploymentInformation { get; set; }
    }
}

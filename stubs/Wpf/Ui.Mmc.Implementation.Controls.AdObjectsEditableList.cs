// Stand-in for the maker's Ui.Mmc.Implementation.Controls.AdObjectsEditableList (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Ui.Mmc.Implementation.Controls.AdObjectsEditableList
{
    public class AdObjectsEditableListViewModel
    {
        public AdObjectsEditableListViewModel(IXmlSerializerProvider xmlSerializerProvider, IAdObjectPicker adObjectPicker, AdObjectsEditableListViewModelParameters parameters, bool readOnlyList)
        {
        }

        public void Init()
        {
        }
    }

    public class AdObjectsEditableListViewModelParameters
    {
        public AdObjectsEditableListViewModelParameters(ICommonUiServices commonUiServices, object jobExecuter, DirectoryEntryFactory directoryEntryFactory, SubsetTypeManager subsetTypeManager, string listDescription)
        {
        }
    }

    public class SubsetEditableListViewModel
    {
        public SubsetEditableListViewModel(SubsetEditableListViewModelParameters parameters, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class SubsetEditableListViewModelParameters
    {
        public SubsetEditableListViewModelParameters(IResourceProvider resourceProvider, string useListDescription, SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, SubsetTypeManager subsetTypeManager, InvalidInputNotifier invalidInputNotifier, SilentableUserNotifier silentableUserNotifier, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, ObjectModifier objectModifier)
        {
        }
    }
}

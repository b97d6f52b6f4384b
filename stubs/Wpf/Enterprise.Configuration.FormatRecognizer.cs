// Stand-in for the maker's Enterprise.Configuration.FormatRecognizer (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Configuration.FormatRecognizer
{
    public enum RecognizerFormat
    {
        BinaryDllAndExe,
        BinaryDocumentsAndSpreadsheets
    }

    public class FileFormatsChooseDialog
    {
        public FileFormatsChooseDialog(IResourceProvider resourceProvider, IDataEditDialogPresenter dataEditDialogPresenter, IBlockingQueue<EditingViewModel<FileTypesViewModel>> blockingQueue, object value)
        {
        }
    }
}

namespace Enterprise.Configuration.FormatRecognizer
{
    public class FileTypeFormatsStringBuilder
    {
        public FileTypeFormatsStringBuilder(object value)
        {
        }
    }

    public class RecognizedFormatsHierarchyProvider
    {
        public RecognizedFormatsHierarchyProvider(IResourceProvider resourceProvider, object binaryDllAndExe, object binaryDocumentsAndSpreadsheets)
        {
        }

        public object GetFormats()
        {
            return default;
        }
    }
}

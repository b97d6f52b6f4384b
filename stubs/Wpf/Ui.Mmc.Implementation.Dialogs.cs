// Stand-in for the maker's Ui.Mmc.Implementation.Dialogs (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Ui.Mmc.Implementation.Dialogs
{
    public class PublicFolderChoosingDialog
    {
        public PublicFolderChoosingDialog(HelpExecuter helpExecuter, DialogPresenter dialogPresenter, IResourceProvider resourceProvider, IConfigurationManager configurationManager, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Dialogs
{
    public class BlacklistItemEditDialogView : global::System.Windows.Controls.UserControl
    {
    }
}

// Stand-in for the maker's Enterprise.Common.Services (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Common.Services
{
    public interface IExchangeWebServiceTester
    {
    }

    public interface ICommonUiServices
    {
    }
}

namespace Enterprise.Common.Services
{
    public class CommonUiServices : global::Enterprise.Common.Services.ICommonUiServices
    {
        public CommonUiServices(SilentableUserNotifier silentableUserNotifier, object v, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, InvalidInputNotifier invalidInputNotifier, ISynchronizationContext synchronizationContext, SubsetTypeManager subsetTypeManager, ObjectModifier objectModifier)
        {
        }
    }
}

// Stand-in for the maker's Ui.Mmc.Implementation.Dialogs.ProfileWizard.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;

namespace Ui.Mmc.Implementation.Dialogs.ProfileWizard.ViewModel
{
    public class AddEntitiesToProfileWizard
    {
        public AddEntitiesToProfileWizard(IConfigurationManager configurationManager, DialogPresenter dialogPresenter, HelpExecuter helpExecuter, HelpPresenter helpPresenter, IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, ISynchronizationContext synchronizationContext, IComponentLogger<NavigationWindowViewModelEvents> componentLogger)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel (not available here): plain.
using System;
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;

namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
    public class NavigationWindowViewModel
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
    public class NavigationWindowViewModelArguments
    {
        public NavigationWindowViewModelArguments(SilentableUserNotifier silentableUserNotifier, IDialogCloser closer, WizardPageDescriptor[] wizardPageDescriptors, HelpExecuter helpExecuter, IResourceProvider resourceProvider)
        {
        }
    }

    public enum NavigationWindowViewModelEvents
    {
    }

    public class NavigationWindowViewModelWithCancelConfirmation : global::Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel.NavigationWindowViewModel
    {
        public NavigationWindowViewModelWithCancelConfirmation(NavigationWindowViewModelArguments navigationWindowViewModelArguments, object value, SilentableConfirmationRequester silentableConfirmationRequester)
        {
        }

        public void MoveToFirstPage()
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel (not available here): plain.
using System;
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration.Validation;
using Enterprise.Logging;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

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

        public NavigationWindowViewModelArguments(SilentableUserNotifier silentableUserNotifier, IDialogCloser closer, WizardPageDescriptor[] wizardPageDescriptors, HelpExecuter helpExecuter, IResourceProvider resourceProvider, ReactiveTestsUntypedComponentLogger<NavigationWindowViewModelEvents> reactiveTestsUntypedComponentLogger) : this(silentableUserNotifier, closer, wizardPageDescriptors, helpExecuter, resourceProvider)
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

namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
    public class NavigationErrorViewModel
    {
        public NavigationErrorViewModel(FirstHandlingAggregatingHandler<Exception, ErrorViewModel> firstHandlingAggregatingHandler, object message)
        {
        }

        public object ErrorModel { get; set; }
    }
}

// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Dialogs (not available here): plain.
using Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    public class UserNotifier : global::Enterprise.Common.ActingUser.SilentableUserNotifier
    {
        public UserNotifier(DialogPresenter dialogPresenter, string v)
        {
        }
    }

    public class WizardPageDescriptor
    {
        public WizardPageDescriptor(object viewModel, Func<System.Windows.FrameworkElement> createView)
        {
        }
    }

    public class ChooseFolderDialog
    {
        public ChooseFolderDialog(IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }
    }

    public class DataEditDialogPresenter : global::Enterprise.Ui.Mmc.Presentation.UiDataBinding.IDataEditDialogPresenter
    {
        public DataEditDialogPresenter(HelpExecuter helpExecuter, DialogPresenter dialogPresenter, IEditingDialogFactory editingDialogFactory)
        {
        }

        public DataEditDialogPresenter(HelpExecuter helpExecuter, DialogPresenter dialogPresenter, EditingDialogFactory editingDialogFactory, bool v)
        {
        }
    }

    public class DialogPresenter
    {
        protected DialogPresenter()
        {
        }

        public DialogPresenter(object console)
        {
        }

        public void ShowDialog(SubsetEditingDialog subsetEditingDialog)
        {
        }
    }

    public interface IEditingDialogFactory
    {
    }

    public class ModalWaitDialogProgressReporterFacility
    {
        public ModalWaitDialogProgressReporterFacility(ISynchronizationContext synchronizationContext, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter, TimeSpan timeSpan, IResourceProvider resourceProvider)
        {
        }
    }

    public class SilentableOpenFileDialogAdapter
    {
        public SilentableOpenFileDialogAdapter(DialogPresenter dialogPresenter)
        {
        }
    }

    public class SilentableSaveFileDialogAdapter
    {
        public SilentableSaveFileDialogAdapter(DialogPresenter dialogPresenter)
        {
        }
    }

    public class SubsetEditingDialog
    {
        public SubsetEditingDialog(object value, CustomizeLoggingLevels customizeLoggingLevels, object v1, HelpExecuter helpExecuter, Action onModelChanged)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    public class EditingDialogFactory : global::Enterprise.Ui.Mmc.Presentation.Dialogs.IEditingDialogFactory
    {
    }

    public class ErrorDialogPresenter
    {
    }

    public class SettingsDialogPresenter
    {
        public SettingsDialogPresenter(DelegatingViewFactory delegatingViewFactory, DataEditDialogPresenter dataEditDialogPresenter)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    public class NotForUseInMmcDialogPresenter : global::Enterprise.Ui.Mmc.Presentation.Dialogs.DialogPresenter
    {
    }
}

// Stand-in for the maker's PostInstallationWizard.Ui.Commands (not available here): plain.
using System;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Configuration.DefaultValues;
using Enterprise.Scheduling.Remote;
using Enterprise.Ui.Mmc.Presentation.Commands;
using PostInstallationWizard.Ui.ViewModel;

namespace PostInstallationWizard.Ui.Commands
{
    public class AggregateCommand : System.Windows.Input.ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
        }

        public AggregateCommand(AlwaysExecutableCommand alwaysExecutableCommand, CommandSkeleton commandSkeleton, object runUpdatesIfEnabled, CreateDefaultRootPaneConfigurationCommand createDefaultRootPaneConfigurationCommand, RunAdminConsoleCommand runAdminConsoleCommand)
        {
        }
    }

    public class AlwaysExecutableCommand
    {
        public AlwaysExecutableCommand(ICommand saveCommand)
        {
        }
    }

    public class EmptyAsyncCommand
    {
    }

    public class RemoteTaskOperatorCommand
    {
        public RemoteTaskOperatorCommand(RemoteTaskOperator remoteTaskOperator)
        {
        }
    }

    public class RunAdminConsoleCommand
    {
        public RunAdminConsoleCommand(FinishMessageViewModel finishMessageViewModel)
        {
        }
    }

    public class UpdateCommandListFactory
    {
        public UpdateCommandListFactory(Features[] installedFeatures, RemoteTaskOperatorCommand remoteTaskOperatorCommand1, RemoteTaskOperatorCommand remoteTaskOperatorCommand2)
        {
        }

        public object CreateCommandList()
        {
            return default;
        }
    }
}

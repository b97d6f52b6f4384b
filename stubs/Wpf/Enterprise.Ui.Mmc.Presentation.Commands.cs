// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Commands (not available here): plain.
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.Services;
using System;

namespace Enterprise.Ui.Mmc.Presentation.Commands
{
    public static class CommandToActionConverter
    {
        public static object ConvertToAction(object v)
        {
            return default;
        }
    }

    public class AsyncCommandExecuter : global::Ui.Mmc.Implementation.Commands.IAsyncCommandExecuter
    {
        public AsyncCommandExecuter(IUiJobExecuter uiJobExecuter, ICommand command, IJobExecuter jobExecuter)
        {
        }
    }

    public class LoggerManagingCommand
    {
        public LoggerManagingCommand(IResourceProvider resourceProvider, IConfigurationManager configurationManager)
        {
        }

        public MmcAction Action { get; set; } = new MmcAction();
    }

    public class CommandSkeleton : global::System.Windows.Input.ICommand
    {
        public CommandSkeleton(Action execute)
        {
        }

        public CommandSkeleton(Func<object> value1, Func<bool> value2)
        {
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return default;
        }

        public void Execute(object parameter)
        {
        }
    }
}

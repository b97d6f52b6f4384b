// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Commands (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using System;

namespace Enterprise.Ui.Mmc.Presentation.Commands
{
    public class LoggerManagingCommand
    {
        public LoggerManagingCommand(IResourceProvider resourceProvider, IConfigurationManager configurationManager)
        {
        }

        public MmcAction Action { get; set; }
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

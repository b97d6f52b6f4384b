// Stand-in for the maker's Ui.Mmc.Implementation.Commands (not available here): plain.
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Services;

namespace Ui.Mmc.Implementation.Commands
{
    public class AsyncCommandExecuterFactory
    {
        public AsyncCommandExecuterFactory(IGeneralErrorPresenter generalErrorPresenter, IJobExecuter jobExecuter, IUiJobExecuter uiJobExecuter)
        {
        }
    }

    public interface IAsyncCommandExecuter
    {
    }

    public interface IAsyncCommandExecuterWithAwaiter
    {
    }

}

namespace Ui.Mmc.Implementation.Commands
{
    public class AsyncCommandExecuterWithAwaiter : global::Ui.Mmc.Implementation.Commands.IAsyncCommandExecuterWithAwaiter
    {
        public AsyncCommandExecuterWithAwaiter(IUiJobExecuter uiJobExecuter, object loadCommand, IJobExecuter jobExecuter)
        {
        }

        public AsyncCommandExecuterWithAwaiter(IUiJobExecuter uiJobExecuter, object loadCommand, IJobExecuter jobExecuter, IGeneralErrorPresenter errorPresenter) : this(uiJobExecuter, loadCommand, jobExecuter)
        {
        }
    }

    public class AsyncSaveCommand : global::Ui.Mmc.Implementation.Commands.IAsyncCommandExecuter
    {
        public AsyncSaveCommand(object value, IMmcControlHost mmcControlHost)
        {
        }
    }
}

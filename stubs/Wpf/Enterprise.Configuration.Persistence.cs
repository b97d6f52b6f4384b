// Stand-in for the maker's Enterprise.Configuration.Persistence (not available here): plain.
using System.Windows.Input;
using Enterprise.Ui.Mmc.Presentation.Services;

namespace Enterprise.Configuration.Persistence
{
    public class PersistenceManagerCommands
    {
        public PersistenceManagerCommands(IPersistenceManager persistenceManager, IUiJobExecuter uiJobExecuter)
        {
        }

        public ICommand LoadCommand { get; } = new global::Enterprise.Ui.Mmc.Presentation.Commands.CommandSkeleton(() => { });

        public ICommand SaveCommand { get; } = new global::Enterprise.Ui.Mmc.Presentation.Commands.CommandSkeleton(() => { });

        public ICommand RevertCommand { get; } = new global::Enterprise.Ui.Mmc.Presentation.Commands.CommandSkeleton(() => { });
    }

    public class PersistenceManagerAggregator : global::Enterprise.Configuration.IPersistenceManager
    {
        public PersistenceManagerAggregator(bool v, IPersistenceManager[] persistenceManagers)
        {
        }

        public PersistenceManagerAggregator(bool v, SyncPersistenceManager syncPersistenceManager1, SyncPersistenceManager syncPersistenceManager2, SyncPersistenceManager syncPersistenceManager3, SyncPersistenceManager syncPersistenceManager4, SyncPersistenceManager syncPersistenceManager5, object value)
        {
        }

        public void LoadFromStorage(bool v)
        {
        }

        public void Load()
        {
        }
    }
}

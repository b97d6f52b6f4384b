// Stand-in for the maker's Enterprise.Updater.Tasks.UpdaterTransactions (not available here): plain.
namespace Enterprise.Updater.Tasks.UpdaterTransactions
{
    public class AntivirusVersionSettingsUpdater
    {
    }

    public class TaskStartReason
    {
    }

    public class TransactionalUpdater
    {
    }

    public class TransactionalUpdaterParameters
    {
    }

    public enum UpdaterTransactionManagerEvents
    {
    }
}

namespace Enterprise.Updater.Tasks.UpdaterTransactions
{
    public class AntispamUpdaterTransactionManager
    {
    }

    public class AntivirusUpdaterTransactionManager
    {
    }

    public class TransactionalAntivirusUpdaterEventsHandler
    {
    }

    public class TransactionalUpdateController
    {
    }

    public class TransactionalUpdateControllerParameters
    {
    }
}

// Stand-in for the maker's Updater.BusinessRules.SecurityForExchange (not available here): plain.
namespace Updater.BusinessRules.SecurityForExchange
{
    public interface IAntispamScannerSmokeTester
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class AntispamCompiler
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class PersistedBasesStatusUpdater<T>
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class AntiphishingScannerChecker
    {
    }

    public class BasesStatusUpdater<T>
    {
    }

    public interface IPersistedBasesStatusUpdater
    {
    }

    public interface IUpdateStatus
    {
    }

    public interface IUpdatedModulesInstaller
    {
    }

    public class UpdatedModulesInstallerAggregator
    {
    }
}

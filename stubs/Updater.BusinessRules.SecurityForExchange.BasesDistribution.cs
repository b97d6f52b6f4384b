// Stand-in for the maker's Updater.BusinessRules.SecurityForExchange.BasesDistribution (not available here): plain.
namespace Updater.BusinessRules.SecurityForExchange.BasesDistribution
{
    public class BasesDistributionSettingsApplier
    {
    }

    public class BasesDistributionUpdaterScheduleProvider
    {
    }

    public class BasesParametersWithInstructionSet
    {
    }

    public class BasesRetranslationController
    {
    }

    public interface IBasesOperations
    {
    }

    public interface IBasesRetranslator
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange.BasesDistribution
{
    public enum BasesDistributionEvents
    {
    }

    public class BasesOperationsAdapter
    {
    }

    public class BasesRetranslator
    {
    }
}

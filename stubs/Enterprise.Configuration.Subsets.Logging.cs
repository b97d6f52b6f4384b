// Stand-in for the maker's Enterprise.Configuration.Subsets.Logging (not available here): the subset interfaces, served by the configuration's property bag.
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging.AdvancedProtection;

namespace Enterprise.Configuration.Subsets.Logging
{
    public interface ILoggerSettingsSubset2
    {
        int DaysToKeepLog { get; set; }
    }
}

namespace Enterprise.Configuration.Subsets.Logging
{
    public class SubsetUpdatedAdvancedLogging
    {
        public SubsetUpdatedAdvancedLogging(ISubsetUpdatesEventSource subsetUpdatesEventSource, IConfigurationManager configurationManager, AntivirusProtectionStateChangeLoggingFacility antivirusProtectionStateChangeLoggingFacility, object value)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Configuration.Editing (not available here): plain.
using Enterprise.Configuration.UpdateNotifications;

namespace Enterprise.Configuration.Editing
{
    public interface IBasesAgeStatusCalculator
    {
    }

    public interface IRemoteConfigurationManagerFactory
    {
        IConfigurationManager GetConfigurationManager(string serverName, SubsetUpdatingNotifier subsetUpdatingNotifier);
    }

    public class ObjectModifier
    {
        public ObjectModifier(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }
}

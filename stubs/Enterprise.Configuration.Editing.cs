// Stand-in for the maker's Enterprise.Configuration.Editing (not available here): plain.
namespace Enterprise.Configuration.Editing
{
    public interface IBasesAgeStatusCalculator
    {
    }

    public interface IRemoteConfigurationManagerFactory
    {
    }

    public class ObjectModifier
    {
        public ObjectModifier(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }
}

// Stand-in for the maker's Common.Configuration.DefaultValues (not available here): plain.
using Common.Configuration.SubsetsInformation;
using Enterprise.Configuration.Storage;

namespace Common.Configuration.DefaultValues
{
    public class ResetterSubsetToDefaultValues
    {
        public ResetterSubsetToDefaultValues(ISubsetLoader subsetLoader, object nonCachingConfigManager, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider)
        {
        }
    }
}

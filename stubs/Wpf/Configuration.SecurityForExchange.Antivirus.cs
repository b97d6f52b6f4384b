// Stand-in for the maker's Configuration.SecurityForExchange.Antivirus (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.Antivirus
{
    public class AntivirusReplacementFileContentSubsetDefaultValuesProvider
    {
        public AntivirusReplacementFileContentSubsetDefaultValuesProvider(SubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
        {
        }

        public object Build()
        {
            return default;
        }
    }
}

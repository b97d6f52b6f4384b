// Stand-in for the maker's Configuration.SecurityForExchange.AttachmentFiltering (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.AttachmentFiltering
{
    public class AttachmentFilteringReplacementFileContentSubsetDefaultValuesProvider
    {
        public AttachmentFilteringReplacementFileContentSubsetDefaultValuesProvider(SubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
        {
        }

        public object Build()
        {
            return default;
        }
    }
}

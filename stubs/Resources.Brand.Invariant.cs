// Stand-in for the maker's Resources.Brand.Invariant (not available here): plain.
using Enterprise.Common.Localizing;

namespace Resources.Brand.Invariant
{
    public class RenviliaResources
    {
        public RenviliaResources(IResourceProvider resourceProvider)
        {
        }

        public object LogsFolder { get; set; }
    }
}

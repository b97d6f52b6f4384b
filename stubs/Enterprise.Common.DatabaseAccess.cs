// Stand-in for the maker's Enterprise.Common.DatabaseAccess (not available here): plain.
using Enterprise.Configuration;

namespace Enterprise.Common.DatabaseAccess
{
    public interface IDatabaseConnectionFactory
    {
        object GetConnection { get; set; }
    }
}

namespace Enterprise.Common.DatabaseAccess
{
    public class ProductInstallationDataPathResolver
    {
        public ProductInstallationDataPathResolver(IProductFolders productFolders)
        {
        }
    }
}

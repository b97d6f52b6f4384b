// Stand-in for the maker's Enterprise.Common.DatabaseAccess (not available here): plain; the product's data paths lie under the data folder.
using Enterprise.Configuration;

namespace Enterprise.Common.DatabaseAccess
{
    public interface IDatabaseConnectionFactory
    {
        System.Data.Common.DbConnection GetConnection();
    }
}

namespace Enterprise.Common.DatabaseAccess
{
    public class ProductInstallationDataPathResolver : global::Enterprise.Common.IPathResolver
    {
        public ProductInstallationDataPathResolver(IProductFolders productFolders)
        {
        }

        public string Resolve(string relativePath)
        {
            return new DataPathResolver().Resolve(relativePath);
        }
    }
}

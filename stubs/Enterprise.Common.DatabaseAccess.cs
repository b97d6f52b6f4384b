// Stand-in for the maker's Enterprise.Common.DatabaseAccess (not available here): plain.
namespace Enterprise.Common.DatabaseAccess
{
    public interface IDatabaseConnectionFactory
    {
    }
}

namespace Enterprise.Common.DatabaseAccess
{
    public class ProductInstallationDataPathResolver
    {
    }
}

// Stand-in for the maker's Common.Configuration.Resolvers (not available here): plain.
namespace Common.Configuration.Resolvers
{
    public class SubsetStorageFactoryGlobalResolverArguments
    {
    }

    public class SubsetStorageFactoryResolverAdapter
    {
    }

    public class WatchdogOnEdgeSubsetStorageFactoryResolver
    {
    }

    public class WatchdogSubsetStorageFactoryResolver
    {
    }

    public class WatchdogWithAdSubsetStorageFactoryResolver
    {
    }
}

namespace Common.Configuration.Resolvers
{
    public class PathResolver
    {
    }
}

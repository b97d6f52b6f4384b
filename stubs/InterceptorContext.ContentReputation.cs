// Stand-in for the maker's InterceptorContext.ContentReputation (not available here): plain.
namespace InterceptorContext.ContentReputation
{
    public class ContentReputationQuarantineRegistry
    {
    }

    public enum ContentReputationQuarantineRegistryEvents
    {
    }

    public class ContentReputationSwitcher
    {
    }
}

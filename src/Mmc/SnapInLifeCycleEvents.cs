/*
 * Two snap-in lifecycle events; SnapInInitialized is 0 and SnapInShutDown is 1.
 */
namespace Renvilia.Containers.Mmc
{
    public enum SnapInLifeCycleEvents
    {
        SnapInInitialized,
        SnapInShutDown
    }
}

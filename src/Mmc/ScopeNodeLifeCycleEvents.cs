/*
 * Lists the creation and destruction events for a scope node and for its pane.
 */
namespace Renvilia.Containers.Mmc
{
    public enum ScopeNodeLifeCycleEvents
    {
        ScopeNodeCreated,
        ScopeNodeDestroyed,
        ScopeNodePaneCreated,
        ScopeNodePaneDestroyed
    }
}

// Stand-in for the maker's Enterprise.Configuration.Persistence.EventHandlers (not available here): plain.
namespace Enterprise.Configuration.Persistence.EventHandlers
{
    public enum PersistenceEvents
    {
    }
}

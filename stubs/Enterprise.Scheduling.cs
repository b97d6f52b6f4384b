// Stand-in for the maker's Enterprise.Scheduling (not available here): plain.
namespace Enterprise.Scheduling
{
    public enum ExecutionState
    {
        Started,
        Failed,
        ProcessUpdatesSkipped,
        NoUpdatesWasFound
    }
}

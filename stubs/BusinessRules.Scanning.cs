// Stand-in for the maker's BusinessRules.Scanning (not available here): plain.
namespace BusinessRules.Scanning
{
    public interface IDeadlockWatcher
    {
    }
}

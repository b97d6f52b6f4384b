// Stand-in for the maker's Common.Settings.MsSqlDatabase.Helpers (not available here): plain.
namespace Common.Settings.MsSqlDatabase.Helpers
{
    public class SqlDeadlockRetryEnabledConnectionAdapterFactory
    {
    }
}

// Stand-in for the maker's Enterprise.Scheduling.TaskManagerCommon (not available here): plain.
namespace Enterprise.Scheduling.TaskManagerCommon
{
    public static class TaskManagerTaskIdentifiers
    {
        public const string Update = "Update";
    }
}

// Stand-in for the maker's Enterprise.Scheduling.Managing.TaskFactories (not available here): plain.
namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class LazyTaskDescription
    {
    }

    public class ScheduledTaskDescriptor
    {
    }

    public class StaticScheduledTaskDescriptor
    {
    }

    public class TaskSchedule
    {
    }
}

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class StaticTaskFactoryForDescriptors
    {
    }
}

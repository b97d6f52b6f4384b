// Stand-in for the maker's Enterprise.Scheduling.Managing.TaskFactories (not available here): plain, but for the static task factories, which create the tasks they were given by id, and the descriptors and schedules, which keep their schedules.
using System;
using System.Collections.Generic;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Scheduling.NextTimeCalculators;
using Enterprise.Common.Threading;

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class LazyTaskDescription : global::Enterprise.Updater.Tasks.TaskDescription
    {
        private readonly Func<ITask> _task;

        public LazyTaskDescription(Func<ITask> basesUpdater, Func<IJobExecuter> updaterExecuter)
        {
            _task = basesUpdater;
        }

        public override ITask CreateTask()
        {
            return _task();
        }
    }

    public class ScheduledTaskDescriptor
    {
        public ScheduledTaskDescriptor(LazyTaskDescription lazyTaskDescription, IScheduleProvider basesDistributionUpdaterScheduleProvider)
        {
            TaskDescription = lazyTaskDescription;
            ScheduleProvider = basesDistributionUpdaterScheduleProvider;
        }

        public LazyTaskDescription TaskDescription { get; }

        public IScheduleProvider ScheduleProvider { get; set; }
    }

    public class StaticScheduledTaskDescriptor
    {
        public StaticScheduledTaskDescriptor(LazyTaskDescription lazyTaskDescription, global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator neverRunNextTimeCalculator)
        {
            TaskDescription = lazyTaskDescription;
            NextTimeCalculator = neverRunNextTimeCalculator;
        }

        public LazyTaskDescription TaskDescription { get; }

        public INextTimeCalculator NextTimeCalculator { get; set; }
    }

    public class TaskSchedule
    {
        public TaskSchedule(INextTimeCalculator nextTimeCalculator, string key)
        {
            NextTimeCalculator = nextTimeCalculator;
            TaskId = key;
        }

        public INextTimeCalculator NextTimeCalculator { get; }
        public string TaskId { get; }
    }
}

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class StaticTaskFactoryForDescriptors : global::Enterprise.Scheduling.Managing.TaskFactories.StaticTaskFactory
    {
        public StaticTaskFactoryForDescriptors(Dictionary<string, Func<StaticScheduledTaskDescriptor>> staticTaskDescriptors, Dictionary<string, Func<ScheduledTaskDescriptor>> taskDescriptors)
            : base(Tasks(staticTaskDescriptors, taskDescriptors))
        {
        }

        private static Dictionary<string, Func<ITask>> Tasks(Dictionary<string, Func<StaticScheduledTaskDescriptor>> staticTaskDescriptors, Dictionary<string, Func<ScheduledTaskDescriptor>> taskDescriptors)
        {
            var tasks = new Dictionary<string, Func<ITask>>();
            foreach (var descriptor in staticTaskDescriptors)
            {
                tasks[descriptor.Key] = () => descriptor.Value().TaskDescription.CreateTask();
            }
            foreach (var descriptor in taskDescriptors)
            {
                tasks[descriptor.Key] = () => descriptor.Value().TaskDescription.CreateTask();
            }
            return tasks;
        }
    }
}

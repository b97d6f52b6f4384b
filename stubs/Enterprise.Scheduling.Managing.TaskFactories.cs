// Stand-in for the maker's Enterprise.Scheduling.Managing.TaskFactories (not available here): plain.
using System;
using System.Collections.Generic;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Scheduling.NextTimeCalculators;
using Enterprise.Common.Threading;
using Updater.BusinessRules.SecurityForExchange.BasesDistribution;

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class LazyTaskDescription : global::Enterprise.Updater.Tasks.TaskDescription
    {
        public LazyTaskDescription(Func<ITask> basesUpdater, Func<IJobExecuter> updaterExecuter)
        {
        }
    }

    public class ScheduledTaskDescriptor
    {
        public ScheduledTaskDescriptor(LazyTaskDescription lazyTaskDescription, BasesDistributionUpdaterScheduleProvider basesDistributionUpdaterScheduleProvider)
        {
        }

        public IScheduleProvider ScheduleProvider { get; set; }
    }

    public class StaticScheduledTaskDescriptor
    {
        public StaticScheduledTaskDescriptor(LazyTaskDescription lazyTaskDescription, global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator neverRunNextTimeCalculator)
        {
        }

        public object NextTimeCalculator { get; set; }
    }

    public class TaskSchedule
    {
        public TaskSchedule(object nextTimeCalculator, string key)
        {
        }
    }
}

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public class StaticTaskFactoryForDescriptors : global::Enterprise.Scheduling.Managing.TaskFactories.StaticTaskFactory
    {
        public StaticTaskFactoryForDescriptors(Dictionary<string, Func<StaticScheduledTaskDescriptor>> staticTaskDescriptors, Dictionary<string, Func<ScheduledTaskDescriptor>> taskDescriptors)
        {
        }
    }
}

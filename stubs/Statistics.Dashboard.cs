// Stand-in for the maker's Statistics.Dashboard (not available here): plain.
using System;
using System.Collections.Generic;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Watchdog.Implementation.Dashboard;

namespace Statistics.Dashboard
{
    public class DashboardStatisticsReportModelParameters
    {
        public DashboardStatisticsReportModelParameters(IResourceProvider resourceProvider, object v, int[] good, IEnumerable<int> uncertain, int[] bad, int[] @unchecked)
        {
            Good = good;
            Uncertain = uncertain;
            Bad = bad;
            Unchecked = @unchecked;
        }

        public int[] Good { get; }
        public IEnumerable<int> Uncertain { get; }
        public int[] Bad { get; }
        public int[] Unchecked { get; }
    }
}

namespace Statistics.Dashboard
{
    public class DashboardDataBuilder
    {
        public DashboardDataBuilder(DashboardDataBuilderEnvironment dashboardDataBuilderEnvironment)
        {
            Environment = dashboardDataBuilderEnvironment;
        }

        public DashboardDataBuilderEnvironment Environment { get; }
    }

    public class DashboardDataProviderDaemon : global::Common.Dashboard.IDashboardDataProvider, global::Watchdog.Implementation.ReactiveTests.IDashboardDataProviderDaemonTestFacade, global::Renvilia.ReactiveTests.IStatefulTestFacade
    {
        public DashboardDataProviderDaemon(IDelayedJobExecuter delayedJobExecuter, DashboardDataBuilder dashboardDataBuilder, IReactiveEventPublisher<DashboardDateProviderEvents> reactiveEventPublisher, IConfigurationManager configurationManager, TimeSpan timeSpan, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
            DataBuilder = dashboardDataBuilder;
        }

        public DashboardDataBuilder DataBuilder { get; }
    }

    public enum DashboardDateProviderEvents
    {
    }
}

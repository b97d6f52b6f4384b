// Stand-in for the maker's Configuration.SecurityForExchange.Updates (not available here): plain.
using System.Collections.Generic;
using BusinessRules.Antispam;
using Enterprise.Scheduling;

namespace Configuration.SecurityForExchange.Updates
{
    public class AntispamUpdaterEventsHandler
    {
        public AntispamUpdaterEventsHandler(AntispamUpdaterEventsHandlerParameters antispamUpdaterEventsHandlerParameters)
        {
        }
    }

    public class BasesStatusWithUpdaterAggregator : global::Enterprise.Updater.Tasks.IBasesStatus
    {
        public BasesStatusWithUpdaterAggregator(IEnumerable<BasesStatus> enumerable)
        {
        }
    }
}

namespace Configuration.SecurityForExchange.Updates
{
    public interface IAntispamUpdaterTaskSubset : global::Enterprise.Configuration.Subsets.Updates.IUpdaterTaskSettings
    {
    }
}

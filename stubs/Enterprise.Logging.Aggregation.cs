// Stand-in for the maker's Enterprise.Logging.Aggregation (not available here): plain.
using System;
using Common.Logging;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;

namespace Enterprise.Logging.Aggregation
{
    public class AggregatingSameTextEntriesGrouperFactory
    {
        public AggregatingSameTextEntriesGrouperFactory(IDelayedJobExecuter delayedJobExecuter, EventRegistry eventRegistry, ICurrentTimeProvider currentTimeProvider, TimeSpan timeSpan, FirstElementAggregationHandling writeFirstEntryImmediatelyAndTheNextOnlyAfterTimeout, IResourceProvider resourceProvider, object v)
        {
        }
    }
}

namespace Enterprise.Logging.Aggregation
{
    public enum FirstElementAggregationHandling
    {
        WriteFirstEntryImmediatelyAndTheNextOnlyAfterTimeout
    }
}

// Stand-in for the maker's Enterprise.Ksc.Integration.Events (not available here): plain.
using System;
using Enterprise.Common;

namespace Enterprise.Ksc.Integration.Events
{
    public interface IKscEventsProvider
    {
    }
}

namespace Enterprise.Ksc.Integration.Events
{
    public class KscEventsProvider : global::Enterprise.Ksc.Integration.Events.IKscEventsProvider
    {
        public KscEventsProvider(ICurrentTimeProvider currentTimeProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger, TimeSpan timeSpan, int v)
        {
        }

        public static TimeSpan DefaultMaximumEventAge { get; set; }
    }

    public enum KscEventsStorage
    {
    }
}

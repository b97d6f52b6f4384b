// Stand-in for the maker's Watchdog.Implementation.Emailing (not available here): plain.
using System;
using Common.Emailing;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Statistics;

namespace Watchdog.Implementation.Emailing
{
    public class EmailAddressesTester
    {
        public EmailAddressesTester(IRenviliaEmailSender renviliaEmailSender, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider)
        {
        }
    }
}

namespace Watchdog.Implementation.Emailing
{
    public class EmailingQueueOverflownEventLogger
    {
        public EmailingQueueOverflownEventLogger(LimitedQueue<Job> limitedQueue, TimeSpan timeSpan1, TimeSpan timeSpan2, ICurrentTimeProvider currentTimeProvider)
        {
        }

        public void StartChecking(IJobExecuter jobExecuter)
        {
        }
    }

    public class WatchdogEmailTraceListener : global::Enterprise.Logging.TraceListeners.ITraceListener
    {
        public WatchdogEmailTraceListener(IAsyncEmailSender asyncEmailSender, global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider)
        {
        }

        public object EmailSendingSettingsSubset { get; set; }
        public object NotificationListSubset { get; set; }
    }
}

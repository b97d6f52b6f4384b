/*
 * Keeps the stored Exchange mailbox count current. A periodic job counts mailboxes once a day and
 * writes the count to a configuration subset, together with a flag for whether counting succeeded.
 * The job starts in the constructor and is cancelled by Dispose. A run saves the subset and writes
 * a MailboxCountUpdated reactive event only when the count or the flag differs from the stored
 * values.
 */
using System;
using Configuration;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;

namespace Renvilia.Containers.Watchdog.MailboxCounting
{
    public sealed class ExchangeMailboxCountUpdater : IDisposable
    {
        private readonly IExchangeMailboxCounter _exchangeMailboxCounter;
        private readonly IConfigurationManager _configurationManager;
        private readonly IComponentIdAwareComponentLogger _logger;
        private readonly IComponentIdAwareComponentLogger<ReactiveEvent> _reactiveLogger;
        private readonly ICancelableDelayedJob _job;

        public ExchangeMailboxCountUpdater(
            IDelayedJobExecuter jobExecuter,
            IExchangeMailboxCounter exchangeMailboxCounter,
            IConfigurationManager configurationManager,
            IComponentIdAwareComponentLogger logger,
            IComponentIdAwareComponentLogger<ReactiveEvent> reactiveLogger)
        {
            _exchangeMailboxCounter = exchangeMailboxCounter;
            _configurationManager = configurationManager;
            _logger = logger;
            _reactiveLogger = reactiveLogger;
            // The job is started only after every field it reads has been assigned.
            _job = jobExecuter.StartPeriodicJobNow(TimeSpan.FromDays(1), UpdateMailboxCount);
        }

        public void Dispose()
        {
            _job.Cancel();
        }

        private void UpdateMailboxCount()
        {
            int mailboxCount;
            // The count and the validity flag are always passed on together, even on failure, so a
            // failed count still reaches the subset.
            var isValid = TryCountMailboxes(out mailboxCount);
            UpdateSubsetIfNeeded(mailboxCount, isValid);
        }

        private bool TryCountMailboxes(out int mailboxCount)
        {
            try
            {
                mailboxCount = _exchangeMailboxCounter.CountExchangeMailboxes();
                _logger.WriteVerbose(string.Format("Updating mailbox count. Found {0} mailboxes.", mailboxCount));
                return true;
            }
            catch (Exception ex)
            {
                _logger.WriteException(ex);
                // A failed count is stored as 0 with IsValid false, which keeps it apart from a
                // real count of zero.
                mailboxCount = 0;
                return false;
            }
        }

        private void UpdateSubsetIfNeeded(int mailboxCount, bool isValid)
        {
            var subset = _configurationManager.Load<IExchangeMailboxCountSubset>();
            // Example: with Count 120 and IsValid true stored, a successful count of 120 returns
            // here without saving or logging. A count of 121, or a failure, overwrites both
            // fields.
            if (subset.Count == mailboxCount && subset.IsValid == isValid)
                return;

            subset.Count = mailboxCount;
            subset.IsValid = isValid;
            _configurationManager.Save(subset);
            // The event is written only after Save returns, so it reports a change that has
            // already been saved.
            _reactiveLogger.Write(ReactiveEvent.MailboxCountUpdated);
        }

        public enum ReactiveEvent
        {
            MailboxCountUpdated
        }
    }
}

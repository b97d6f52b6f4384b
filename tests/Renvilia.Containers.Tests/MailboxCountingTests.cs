/*
 * Checks the Exchange mailbox-count updater and the real counter. The updater is driven by hand
 * through ManualJobExecuter, and its saves are counted through the notifier's SubsetUpdated event.
 * The private Counter double stands in for the Exchange query. The second test checks the
 * PowerShell filter that the real counter logs for a server name containing a quote.
 */
using Enterprise.Logging;
using System;
using System.IO;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Renvilia.Containers.Watchdog.MailboxCounting;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class MailboxCountingTests
    {
        [Fact]
        public void UpdaterSavesTheCountOnlyWhenItChanged()
        {
            // Each run gets its own empty current directory before the configuration manager is
            // built, so nothing left by an earlier test is there to load.
            TestDoubles.UseFreshDataFolder();
            var notifier = new SubsetUpdatingNotifier();
            var saves = 0;
            notifier.SubsetUpdated += (type, subset) => saves++;
            var configuration = new ConfigurationManager(notifier);
            var counter = new Counter { Count = 5 };
            var executer = new ManualJobExecuter();
            // The instance is not kept; its constructor hands the periodic job to the executer,
            // which is why the test can then run executer.Job() itself.
            new ExchangeMailboxCountUpdater(executer, counter, configuration, new ComponentLogger("Kernel"), new ComponentLogger<ExchangeMailboxCountUpdater.ReactiveEvent>("Kernel"));

            // Two runs with the same count of 5 give one save: the second run finds the stored
            // value unchanged.
            executer.Job();
            executer.Job();
            Assert.Equal(1, saves);
            Assert.Equal(5, configuration.Load<IExchangeMailboxCountSubset>().Count);
            Assert.True(configuration.Load<IExchangeMailboxCountSubset>().IsValid);

            // A null count makes Counter throw. The failure is stored as Count 0 with IsValid
            // false, which is a change, so saves rises to 2.
            counter.Count = null;
            executer.Job();
            Assert.Equal(2, saves);
            Assert.Equal(0, configuration.Load<IExchangeMailboxCountSubset>().Count);
            Assert.False(configuration.Load<IExchangeMailboxCountSubset>().IsValid);
        }

        [Fact]
        public void CounterQueriesTheMailboxDatabasesOfTheServerItIsGiven()
        {
            // The quote in "ex'01" is doubled inside the single-quoted PowerShell string of the
            // logged query, which is PowerShell's escape for a quote.
            var log = TestDoubles.CaptureConsole(() =>
                Assert.Throws<FormatException>(() => new ExchangeMailboxCounter("ex'01", new ComponentLogger("Kernel")).CountExchangeMailboxes()));
            Assert.Contains("Get-MailboxDatabase | ?{$_.Server.ToString() -eq 'ex''01'}", log);
        }

        private sealed class Counter : IExchangeMailboxCounter
        {
            public int? Count { get; set; }

            public int CountExchangeMailboxes()
            {
                // A null Count plays the case where counting fails.
                return Count ?? throw new InvalidOperationException("Exchange is not reachable");
            }
        }
    }
}

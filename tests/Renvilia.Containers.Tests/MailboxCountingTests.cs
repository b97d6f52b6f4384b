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
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "renvilia-tests", Guid.NewGuid().ToString("N"))).FullName);
            var notifier = new SubsetUpdatingNotifier();
            var saves = 0;
            notifier.SubsetUpdated += (type, subset) => saves++;
            var configuration = new JsonFileConfigurationManager(notifier);
            var counter = new Counter { Count = 5 };
            var executer = new ManualJobExecuter();
            new ExchangeMailboxCountUpdater(executer, counter, configuration, new ComponentLogger("Kernel"), new ComponentLogger<ExchangeMailboxCountUpdater.ReactiveEvent>("Kernel"));

            executer.Job();
            executer.Job();
            Assert.Equal(1, saves);
            Assert.Equal(5, configuration.Load<IExchangeMailboxCountSubset>().Count);
            Assert.True(configuration.Load<IExchangeMailboxCountSubset>().IsValid);

            counter.Count = null;
            executer.Job();
            Assert.Equal(2, saves);
            Assert.Equal(0, configuration.Load<IExchangeMailboxCountSubset>().Count);
            Assert.False(configuration.Load<IExchangeMailboxCountSubset>().IsValid);
        }

        [Fact]
        public void CounterQueriesTheMailboxDatabasesOfTheServerItIsGiven()
        {
            var originalOut = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Assert.Throws<FormatException>(() => new ExchangeMailboxCounter("ex'01", new ComponentLogger("Kernel")).CountExchangeMailboxes());
            }
            finally
            {
                Console.SetOut(originalOut);
            }
            Assert.Contains("Get-MailboxDatabase | ?{$_.Server.ToString() -eq 'ex''01'}", log.ToString());
        }

        private sealed class Counter : IExchangeMailboxCounter
        {
            public int? Count { get; set; }

            public int CountExchangeMailboxes()
            {
                return Count ?? throw new InvalidOperationException("Exchange is not reachable");
            }
        }

        private sealed class ManualJobExecuter : IDelayedJobExecuter, ICancelableDelayedJob
        {
            public Action Job { get; private set; }

            public ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job)
            {
                Job = job;
                return this;
            }

            public void Cancel()
            {
            }
        }
    }
}

/*
 * RunningProcess starts either the watchdog or one named service in its own temporary data folder.
 * While the process runs, it redirects Console.Out into a StringWriter and restores the original
 * writer on dispose. Parallel test runs are turned off for the whole assembly because Console.Out
 * is shared by every test in the process.
 */
using System;
using System.IO;
using Renvilia.Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renvilia.Containers.Tests
{
    /// <summary>Starts a process as start/ does, in a fresh data folder, and captures what it logs.</summary>
    public sealed class RunningProcess : IDisposable
    {
        /// <summary>
        /// Captured as a field initializer, so it holds the writer from before the constructor
        /// swaps in the log.
        /// </summary>
        private readonly TextWriter _originalOut = Console.Out;
        private readonly StringWriter _log = new StringWriter();

        public RunningProcess(string name, Action<string> prepareDataFolder = null)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "renvilia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            // The callback runs before the process starts, so subsets it writes are already in
            // place when the process reads its configuration.
            prepareDataFolder?.Invoke(DataFolder);
            Console.SetOut(_log);
            // Only "watchdog" goes through WatchdogService; every other name goes through
            // ServiceProcess, so exactly one of Watchdog and Process is set.
            if (name == "watchdog")
            {
                Watchdog = WatchdogService.Start(DataFolder);
            }
            else
            {
                Process = ServiceProcess.Start(name, DataFolder);
            }
        }

        public string DataFolder { get; }

        public ServiceProcess Process { get; }

        public WatchdogService Watchdog { get; }

        public string Log
        {
            get { return _log.ToString(); }
        }

        public void Dispose()
        {
            ((IDisposable)Watchdog ?? Process).Dispose();
            // The console is restored only after the process is disposed, so its stop messages
            // still land in Log.
            Console.SetOut(_originalOut);
        }
    }
}

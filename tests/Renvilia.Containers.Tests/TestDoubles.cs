/*
 * Shared helpers for the tests: a fresh working folder, console capture, a job executer that holds
 * the periodic job for the test to run, and an event log that records each entry as one string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;

namespace Renvilia.Containers.Tests
{
    internal static class TestDoubles
    {
        /// <summary>Makes a fresh folder the data folder (the current directory), as start/ does.</summary>
        public static void UseFreshDataFolder()
        {
            // The folder lives under the temp path in renvilia-tests, named by a GUID in "N" form
            // (32 hex digits, no hyphens), and is not deleted here.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "renvilia-tests", Guid.NewGuid().ToString("N"))).FullName);
        }

        public static string CaptureConsole(Action action)
        {
            var originalOut = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a throwing action still leaves the original console
                // writer in place.
                Console.SetOut(originalOut);
            }
            return log.ToString();
        }
    }

    /// <summary>Runs the periodic job only when the test calls it.</summary>
    internal sealed class ManualJobExecuter : IDelayedJobExecuter, ICancelableDelayedJob
    {
        public Action Job { get; private set; }

        public ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job)
        {
            // Only the last job is kept and the period is ignored; the executer returns itself as
            // the handle, and Cancel does nothing, so the job stays callable.
            Job = job;
            return this;
        }

        public void Cancel()
        {
        }
    }

    internal sealed class RecordingEventLog : IEventLogLogger
    {
        public List<string> Entries { get; } = new List<string>();

        public void WriteEntry(string source, EventSeverity severity, int eventId, string message)
        {
            // Entries take the form "source severity id: message", for example "Configuration
            // Information 30000: ..." as the audit test expects.
            Entries.Add(source + " " + severity + " " + eventId + ": " + message);
        }
    }
}

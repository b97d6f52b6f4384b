using System;

namespace Renvilia.Start
{
    /// <summary>
    /// dotnet run --project start -- &lt;process&gt; &lt;data folder&gt;: runs until standard input ends or a line "stop" is read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: start <watchdog|antivirus-scanner|mailbox-scanner|antiphishing-scanner|ksn|updater|licensing> <data folder>");
                return 2;
            }
            using (args[0] == "watchdog" ? (IDisposable)WatchdogService.Start(args[1]) : ServiceProcess.Start(args[0], args[1]))
            {
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                }
            }
            return 0;
        }
    }
}

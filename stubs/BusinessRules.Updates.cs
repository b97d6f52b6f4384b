// Stand-in for the maker's BusinessRules.Updates (not available here): plain.
using System;

namespace BusinessRules.Updates
{
    public class AntivirusUpdateTask
    {
        public AntivirusUpdateTask(object v)
        {
        }

        public static readonly TimeSpan UpdateTaskDefaultInterval = TimeSpan.FromDays(1);
    }

    public static class UpdaterServiceUpdateJobNameCommon
    {
        public static object UBase { get; set; }
    }
}

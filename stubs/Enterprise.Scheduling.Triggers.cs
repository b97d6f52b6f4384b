// Stand-in for the maker's Enterprise.Scheduling.Triggers (not available here): plain.
using System;

namespace Enterprise.Scheduling.Triggers
{
    public class OnceTimeTrigger
    {
        public OnceTimeTrigger(TimeSpan timeSpan)
        {
        }
    }
}

/*
 * Records a process crash by setting IsProcessCrashed to true in the process crash subset through
 * the configuration manager's Modify call.
 */
using Enterprise.Common;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Diagnostics;

namespace Renvilia.Containers.Watchdog
{
    public class ProcessFailureEventSaver : IProcessFailureEventSaver
    {
        private readonly IConfigurationManager _configurationManager;

        public ProcessFailureEventSaver(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        public void SaveFailureEvent()
        {
            // Only ever sets the flag, so repeated calls leave it true.
            _configurationManager.Modify((IProcessCrashSubset subset) => { subset.IsProcessCrashed = true; });
        }
    }
}

// Stand-in for the maker's Enterprise.Common.Remoting (not available here): plain.
using System;

namespace Enterprise.Common.Remoting
{
    public class RemoteCallsManager
    {
        public void ShutdownRemoteCallsHandling(object sender, EventArgs e)
        {
        }
        public RemoteCallConflictResolutionStrategy ConflictResolutionStrategy { get; set; }
    }
}

namespace Enterprise.Common.Remoting
{
    public enum RemoteCallConflictResolutionStrategy
    {
        CancelAnyWithWarning
    }
}

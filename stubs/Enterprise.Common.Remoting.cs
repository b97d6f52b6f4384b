// Stand-in for the maker's Enterprise.Common.Remoting (not available here): plain.
using System;

namespace Enterprise.Common.Remoting
{
    public class RemoteCallsManager
    {
        public int ShutdownRemoteCallsHandling { get; set; }
        public object ConflictResolutionStrategy { get; set; }
    }
}

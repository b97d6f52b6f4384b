/*
 * Provides an IServerProfileStatusProvider whose GetServerProfileStatus returns DisabledProfile on
 * every call.
 */
using Common.Configuration;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
    internal sealed class ServerProfileStatusProviderStub :IServerProfileStatusProvider
    {
        public ServerProfileStatus GetServerProfileStatus()
        {
            return ServerProfileStatus.DisabledProfile;
        }
    }
}

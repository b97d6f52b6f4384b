/*
 * Exposes an existing settings transport as IServerInProfileWritableSettingsService by inheriting
 * all of its behaviour from SettingsTransportAdapter, adding no members of its own.
 */
using Enterprise.Configuration.Enumerations.Profiles;
using Enterprise.Configuration.PolicyEnforcement;
using Enterprise.Configuration.Transport;
using Renvilia.Containers.Licensing;

namespace Renvilia.Containers.Watchdog
{
    public class ServerInProfileWritableSettingsServiceWrapper : SettingsTransportAdapter, IServerInProfileWritableSettingsService
    {
        public ServerInProfileWritableSettingsServiceWrapper(ISettingsTransport adapted) : base(adapted) { }
    }
}

using Enterprise.Configuration.Transport;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Settings service that writes the settings of a server that belongs to a profile.
    /// </summary>
    public interface IServerInProfileWritableSettingsService : ISettingsService
    {
    }
}

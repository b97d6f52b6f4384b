// Stand-in for the maker's Configuration.SecurityForExchange.Antispam.BusinessRules (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Antispam.BusinessRules
{
    public interface IAntispamAdvancedSettings2
    {
    }
}

namespace Configuration.SecurityForExchange.Antispam.BusinessRules
{
    public interface IProfileSettingsForAntiPhishingService
    {
    }

    public interface IProfileSettingsForAntiSpamService
    {
    }
}

namespace Configuration.SecurityForExchange.Antispam.BusinessRules
{
    public sealed class ProfileSettingsForAntiPhishingServiceTransport : IProfileSettingsForAntiPhishingService
    {
    }

    public sealed class ProfileSettingsForAntiSpamServiceTransport : IProfileSettingsForAntiSpamService
    {
    }
}

// Stand-in for the product configuration's Renvilia.Configuration.SecurityForExchange.Antispam.BusinessRules (not available here): the subset interfaces, served by the configuration's property bag.
namespace Renvilia.Configuration.SecurityForExchange.Antispam.BusinessRules
{
    public interface IAntispamAdvancedSettings2
    {
    }
}

// Stand-in for the maker's Configuration.SecurityForExchange.Ksn (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Ksn
{
    public interface IKsnCloudSettingsSubset4
    {
    }
}

// Stand-in for the maker's Configuration.SecurityForExchange.Licensing (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Licensing
{
    public interface ILicensingStatusSubset
    {
    }
}

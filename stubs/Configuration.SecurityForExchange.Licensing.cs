// Stand-in for the maker's Configuration.SecurityForExchange.Licensing (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Licensing
{
    using Common.Configuration.SubsetsInformation.Traits;
    using Enterprise.Eka.Interfaces.Licensing;

    [SharedSubsetTrait]
    public interface ILicensingStatusSubset
    {
        FunctionalityLevel FunctionalityLevel { get; set; }
    }
}

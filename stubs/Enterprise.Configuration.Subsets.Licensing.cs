// Stand-in for the maker's Enterprise.Configuration.Subsets.Licensing (not available here): the subset interfaces, served by the configuration's property bag.
namespace Enterprise.Configuration.Subsets.Licensing
{
    public interface ILicensingDataSubset : IAuditDataHolder
    {
    }

    public interface IActivationTicketRefreshStatusSubset
    {
        bool LastRefreshFailed { get; set; }
    }
}

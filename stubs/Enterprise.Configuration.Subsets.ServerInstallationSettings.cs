// Stand-in for the maker's Enterprise.Configuration.Subsets.ServerInstallationSettings (not available here): the subset interfaces, served by the configuration's property bag.
namespace Enterprise.Configuration.Subsets.ServerInstallationSettings
{
    using Enterprise.Configuration.SubsetTraits;

    [FileStoredSubsetTrait]
    public interface IProductVersionSubsetLocal
    {
        string ProductVersion { get; set; }
    }
}

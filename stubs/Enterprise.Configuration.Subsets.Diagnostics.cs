// Stand-in for the maker's Enterprise.Configuration.Subsets.Diagnostics (not available here): the subset interfaces, served by the configuration's property bag.
namespace Enterprise.Configuration.Subsets.Diagnostics
{
    public interface IProcessCrashSubset
    {
        bool IsProcessCrashed { get; set; }
    }
}

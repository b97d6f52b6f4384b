// Stand-in for the maker's Enterprise.Configuration.Subsets.AdvancedProtection (not available here): plain.
namespace Enterprise.Configuration.Subsets.AdvancedProtection
{
    public interface IAdvancedProtectionSubset
    {
    }
}

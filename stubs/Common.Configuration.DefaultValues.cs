// Stand-in for the maker's Common.Configuration.DefaultValues (not available here): plain.
namespace Common.Configuration.DefaultValues
{
    public class ResetterSubsetToDefaultValues
    {
    }
}

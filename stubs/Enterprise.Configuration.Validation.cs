// Stand-in for the maker's Enterprise.Configuration.Validation (not available here): plain.
namespace Enterprise.Configuration.Validation
{
    public interface ISubsetValidator
    {
    }
}

// Stand-in for the maker's Enterprise.Common.Utilities (not available here): plain.
namespace Enterprise.Common.Utilities
{
    public interface IStoppable
    {
    }
}

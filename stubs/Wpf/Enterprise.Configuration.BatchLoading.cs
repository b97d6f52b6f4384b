// Stand-in for the maker's Enterprise.Configuration.BatchLoading (not available here): plain.
namespace Enterprise.Configuration.BatchLoading
{
    public interface IBatchLoadable
    {
    }
}

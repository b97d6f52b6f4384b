// Stand-in for the maker's InterceptorContext.ReloadingBases (not available here): plain.
namespace InterceptorContext.ReloadingBases
{
    public interface IEngineReloader
    {
    }
}

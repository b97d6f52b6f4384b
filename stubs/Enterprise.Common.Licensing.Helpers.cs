// Stand-in for the maker's Enterprise.Common.Licensing.Helpers (not available here): plain.
namespace Enterprise.Common.Licensing.Helpers
{
    public class AppDomainCodeBaseAssemblyResolver
    {
        public void Dispose()
        {
        }
    }
}

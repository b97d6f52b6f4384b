// Stand-in for the maker's Enterprise.Common.Helpers (not available here): plain; the product version is this assembly's version.
namespace Enterprise.Common.Helpers
{
    public static class AssemblyHelper
    {
        public static string GetProductVersion()
        {
            return typeof(AssemblyHelper).Assembly.GetName().Version.ToString();
        }
    }
}

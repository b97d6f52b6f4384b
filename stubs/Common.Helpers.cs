// Stand-in for the maker's Common.Helpers (not available here): plain.
namespace Common.Helpers
{
    public static class ServicePointManagerHelper
    {
        public static void ConfigureServicePointManager(bool checkCertificateRevocationList)
        {
        }
    }
}

// Stand-in for the maker's Common (not available here): plain.
namespace Common
{
    public static class Constants
    {
        public const string UpdaterApplicationName = "Updater";
    }
}

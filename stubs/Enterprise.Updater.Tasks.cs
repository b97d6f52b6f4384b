// Stand-in for the maker's Enterprise.Updater.Tasks (not available here): plain.
namespace Enterprise.Updater.Tasks
{
    public enum UpdaterEventType
    {
        ProductUpdateSucceeded,
        ProductUpdateFailed
    }
}

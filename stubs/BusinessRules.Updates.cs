// Stand-in for the maker's BusinessRules.Updates (not available here): plain.
namespace BusinessRules.Updates
{
    public class AntivirusUpdateTask
    {
    }

    public static class UpdaterServiceUpdateJobNameCommon
    {
    }
}

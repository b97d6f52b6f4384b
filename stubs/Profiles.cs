// Stand-in for the maker's Profiles (not available here): plain.
namespace Profiles
{
    public enum ReportArea
    {
        Dashboard
    }
}

// Stand-in for the maker's Renvilia.Constants (not available here): plain.
namespace Renvilia.Constants
{
    public class CurrentProductVersion
    {
    }

    public class PreviousProductVersions
    {
    }
}

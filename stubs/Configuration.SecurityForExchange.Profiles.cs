// Stand-in for the maker's Configuration.SecurityForExchange.Profiles (not available here): plain.
namespace Configuration.SecurityForExchange.Profiles
{
    public class OverriddenProfileStorageFactory
    {
    }

    public class ProfileStorageFactory
    {
    }
}

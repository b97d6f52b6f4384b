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

namespace Configuration.SecurityForExchange.Profiles
{
    public interface IProfileRoleSidProviderFactory
    {
    }

    public interface IProfileSettingsProvider
    {
    }
}

namespace Configuration.SecurityForExchange.Profiles
{
    public interface IProfileSettings
    {
    }
}

namespace Configuration.SecurityForExchange.Profiles
{
    public interface IProfileCentralizationSubset
    {
    }

    public interface IProfilesRoleManager
    {
    }

    public class ProfileRoleSidProviderFactory
    {
    }

    public class ProfileSubsetBasedSettingsProvider
    {
    }

    public class ProfilesRoleManager
    {
    }

    public class ProfilesRoleManagerStub
    {
    }
}

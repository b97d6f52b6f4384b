// Stand-in for the maker's Configuration.SecurityForExchange.Profiles (not available here): plain.
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;

namespace Configuration.SecurityForExchange.Profiles
{
    public class OverriddenProfileStorageFactory
    {
        public OverriddenProfileStorageFactory(object v1, IServerProfileStatusProvider profileStatusProvider, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, bool v2)
        {
        }
    }

    public class ProfileStorageFactory
    {
        public ProfileStorageFactory(ActiveDirectoryConfigurationStorageFactoryParameters activeDirectoryConfigurationStorageFactoryParameters, IServerProfileStatusProvider profileStatusProvider)
        {
        }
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
        ProfileEnvironment ProfileEnvironment { get; set; }
    }

    public interface IProfilesRoleManager
    {
    }

    public class ProfileRoleSidProviderFactory : global::Configuration.SecurityForExchange.Profiles.IProfileRoleSidProviderFactory
    {
        public ProfileRoleSidProviderFactory(IProfileSettingsProvider profileSettingsProvider, global::Enterprise.Common.Logging.IComponentLogger componentLoggerUntypedWrapper)
        {
        }
    }

    public class ProfileSubsetBasedSettingsProvider : global::Configuration.SecurityForExchange.Profiles.IProfileSettingsProvider
    {
        public ProfileSubsetBasedSettingsProvider(Func<IConfigurationManager> value)
        {
        }
    }

    public class ProfilesRoleManager : global::Configuration.SecurityForExchange.Profiles.IProfilesRoleManager
    {
        public ProfilesRoleManager(ProfilesContainerRoleManager profilesContainerRoleManager, ProfilesSubsetRoleManager profilesSubsetRoleManager)
        {
        }
    }

    public class ProfilesRoleManagerStub : global::Configuration.SecurityForExchange.Profiles.IProfilesRoleManager
    {
    }
}

namespace Configuration.SecurityForExchange.Profiles
{
    public sealed class ProfileEnvironment
    {
        public string OwningProfile { get; set; }
    }

    /// <summary>Each call gives a fresh environment.</summary>
    public static class ProfileCentralizationEnvironment
    {
        public static ProfileEnvironment Profile
        {
            get { return new ProfileEnvironment(); }
        }

        public static ProfileEnvironment StandaloneServer
        {
            get { return new ProfileEnvironment(); }
        }
    }
}

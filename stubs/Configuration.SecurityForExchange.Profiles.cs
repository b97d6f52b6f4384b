// Stand-in for the maker's Configuration.SecurityForExchange.Profiles (not available here): plain.
using System.Collections.Generic;
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Common.ActiveDirectoryProviders;
using Common.Configuration;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;

namespace Configuration.SecurityForExchange.Profiles
{
    public enum ProfileCentralizationState
    {
        Idle,
        UnknownOrNotCentralized,
        Enabled,
        IsCentralizating,
        OffsiteSecondary,
        CentralizedSharedProfile,
        Centralized,
        CommonProfiles,
        CentralNode,
        DebtorNode,
        Absent,
        ProfileSpecific,
        Secondary
    }

    public static class ProfilesListSubsetExtensions
    {
        public static string GetProfileDisplayName(object profiles, string name)
        {
            return default;
        }
    }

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
        AllProfilesRoleSidProvider Create(object name);
    }

    public interface IProfileSettingsProvider
    {
    }
}

namespace Configuration.SecurityForExchange.Profiles
{
    public interface IProfileSettings
    {
        string Name { get; set; }

        List<IProfileMember> Members { get; set; }
    }

    public interface IProfileMember
    {
        string ServerIdentity { get; set; }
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

        public AllProfilesRoleSidProvider Create(object name)
        {
            return default;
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

        public ProfileCentralizationState State { get; set; }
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

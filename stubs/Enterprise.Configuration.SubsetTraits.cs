// Stand-in for the maker's Enterprise.Configuration.SubsetTraits (not available here): a small working replacement; a subset's traits are the trait attributes on its interface, and the description provider knows the subset interfaces (all stand-ins here) that carry any.
namespace Enterprise.Configuration.SubsetTraits
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [AttributeUsage(AttributeTargets.Interface)]
    public abstract class SubsetTrait : Attribute
    {
    }

    public sealed class FileStoredSubsetTrait : SubsetTrait
    {
    }

    public sealed class SubsetDescription
    {
        private readonly Type _subsetType;

        public SubsetDescription(Type subsetType)
        {
            _subsetType = subsetType;
        }

        public bool HasTrait<T>() where T : SubsetTrait
        {
            return _subsetType.IsDefined(typeof(T), false);
        }
    }

    public interface ISubsetDescriptionProvider
    {
        SubsetDescription this[Type subsetType] { get; }

        IEnumerable<Type> SubsetTypes { get; }
    }
}

namespace Enterprise.Configuration.SubsetTraits
{
    public class ServerProductInstallationSubsetRefresher
    {
    }
}

namespace Enterprise.Configuration.SubsetTraits
{
    public interface IBackupConfigurationSubset2
    {
    }

    public class ProfilesSubsetRoleManager
    {
    }

    public class ProtectedSubsetsInUiAwareConfigurationManagerWrapper
    {
    }

    public class SubsetAccessPermissionsChecker
    {
    }

    public class SubsetRoleAccessProvider
    {
    }

    public class SubsetUpgraderTools
    {
    }
}

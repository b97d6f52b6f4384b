// Stand-in for the maker's Enterprise.Configuration.SubsetTraits (not available here): a small working replacement; a subset's traits are the trait attributes on its interface, and the description provider knows the subset interfaces (all stand-ins here) that carry any.
using ClusterAwareness.Interfaces;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration.SubsetsInformation;
using Common.UserScanExclusion;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Storage;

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

    public sealed class SubsetTypeSelection
    {
        private readonly Type[] _subsetTypes;

        public SubsetTypeSelection(IEnumerable<Type> subsetTypes)
        {
            _subsetTypes = subsetTypes.ToArray();
        }

        public Type[] SubsetTypes()
        {
            return _subsetTypes;
        }
    }

    public interface ISubsetDescriptionProvider
    {
        SubsetDescription this[Type subsetType] { get; }

        IEnumerable<Type> SubsetTypes { get; }

        SubsetTypeSelection WhereHasTrait<T>() where T : SubsetTrait;
    }
}

namespace Enterprise.Configuration.SubsetTraits
{
    public class ServerProductInstallationSubsetRefresher
    {
        public ServerProductInstallationSubsetRefresher(IExchangeClusterStatusProvider exchangeClusterStatusProvider, string v, IConfigurationManager configurationManager, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, IDelayedJobExecuter delayedJobExecuter, object value, System.TimeSpan timeSpan)
        {
        }
    }
}

namespace Enterprise.Configuration.SubsetTraits
{
    public interface IBackupConfigurationSubset2
    {
    }

    public class ProfilesSubsetRoleManager
    {
        public ProfilesSubsetRoleManager(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, SubsetNameGetter subsetNameGetter, IResourceProvider resourceProvider, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, DirectoryEntryUserAccessSetter directoryEntryUserAccessSetter, SubsetUserAccessProvider subsetUserAccessProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class ProtectedSubsetsInUiAwareConfigurationManagerWrapper : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public ProtectedSubsetsInUiAwareConfigurationManagerWrapper(global::Enterprise.Configuration.IConfigurationManager configurationManager, SubsetInstantiator subsetInstantiator)
            : base(configurationManager)
        {
        }
    }

    public class SubsetAccessPermissionsChecker
    {
        public SubsetAccessPermissionsChecker(IDomainUserMemberOfUserRoleChecker domainUserMemberOfUserRoleChecker, global::Enterprise.Configuration.SubsetTraits.ISubsetRoleAccessProvider subsetRoleAccessProvider)
        {
        }
    }

    public class SubsetRoleAccessProvider : global::Enterprise.Configuration.SubsetTraits.ISubsetRoleAccessProvider
    {
        public SubsetRoleAccessProvider(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }

    public class SubsetUpgraderTools
    {
        public SubsetUpgraderTools(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }
}

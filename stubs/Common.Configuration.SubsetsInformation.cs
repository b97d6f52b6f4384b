// Stand-in for the maker's Common.Configuration.SubsetsInformation (not available here): a small working replacement; the subset lists and trait checks read the subsets' trait attributes.
using ClusterAwareness;
using Common.Configuration.ConfigurationVersioning;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Updates;

namespace Common.Configuration.SubsetsInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Configuration.SubsetsInformation.Traits;
    using Enterprise.Configuration.SubsetTraits;

    public static class TraitsHelper
    {
        public static bool SubsetHasTrait<T>(ISubsetDescriptionProvider subsetDescriptionProvider, Type subsetType) where T : SubsetTrait
        {
            return subsetDescriptionProvider[subsetType].HasTrait<T>();
        }

        public static IEnumerable<Type> SharedSubsetTypes(this ISubsetDescriptionProvider subsetDescriptionProvider)
        {
            return subsetDescriptionProvider.SubsetTypes.Where(type => subsetDescriptionProvider[type].HasTrait<SharedSubsetTrait>());
        }

        public static IEnumerable<Type> WatchableForAuditSubsetsTypes(this ISubsetDescriptionProvider subsetDescriptionProvider)
        {
            return subsetDescriptionProvider.SubsetTypes.Where(type => subsetDescriptionProvider[type].HasTrait<WatchableForAuditSubsetTrait>());
        }
    }
}

namespace Common.Configuration.SubsetsInformation.Traits
{
    using Enterprise.Configuration.SubsetTraits;

    public sealed class SharedSubsetTrait : SubsetTrait
    {
    }

    public sealed class WatchableForAuditSubsetTrait : SubsetTrait
    {
    }
}

namespace Common.Configuration.SubsetsInformation
{
    /// <summary>Keeps the subsets it is handed; each serves its own type.</summary>
    public class HardcodedSubsetsFactory
    {
        private readonly object[] _subsets;

        public HardcodedSubsetsFactory(object value, object[] objects)
        {
            _subsets = objects;
        }

        public HardcodedSubsetsFactory(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, IRenviliaDeploymentInformation renviliaDeploymentInformation, IServerInformationSubset serverInformationSubset, IMailboxClusteringModeSubset mailboxClusteringModeSubset, IAntispamUpdateStatusSubset antispamUpdateStatusSubset, IAntivirusUpdateStatusSubset antivirusUpdateStatusSubset, IBasesDistributionUpdateStatusSubset basesDistributionUpdateStatusSubset, Enterprise.Configuration.SubsetTraits.IBackupConfigurationSubset2 backupConfigurationSubset2, IBasesDistributionSettings basesDistributionSettings, IProfileCentralizationSubset profileCentralizationSubset)
            : this(subsetTypeManager, new object[] { renviliaDeploymentInformation, serverInformationSubset, mailboxClusteringModeSubset, antispamUpdateStatusSubset, antivirusUpdateStatusSubset, basesDistributionUpdateStatusSubset, backupConfigurationSubset2, basesDistributionSettings, profileCentralizationSubset })
        {
        }

        public object FindSubset(System.Type subsetType)
        {
            return System.Array.Find(_subsets, subsetType.IsInstanceOfType);
        }
    }

    public interface IServerInformationSubset
    {
        string InstallationPath { get; set; }
        string Version { get; set; }
    }

    public interface ISubsetLoader
    {
    }

    public class SubsetNameGetter
    {
        public SubsetNameGetter(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, object v)
        {
        }
    }

    public class SubsetUserAccessProvider
    {
        public SubsetUserAccessProvider(IProfileRoleSidProviderFactory profileRoleSidProviderFactory, GlobalRoleSidProvider globalRoleSidProvider, global::Enterprise.Configuration.SubsetTraits.ISubsetRoleAccessProvider subsetRoleAccessProvider, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public interface IDefaultSubsetProvider
    {
        object CreateDefaultSubset(System.Type type);
    }

    public class SubsetEditableObjectProvider
    {
        public SubsetEditableObjectProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager1, SubsetTypeManager subsetTypeManager2)
        {
        }

        public object GetEditableObject(object loggerSettings)
        {
            return default;
        }
    }

    public class SubsetInstantiator : global::Common.Configuration.SubsetsInformation.ISubsetLoader, global::Common.Configuration.SubsetsInformation.IDefaultSubsetProvider
    {
        private readonly global::Enterprise.Configuration.Persistence.ISubsetTypeManager _subsetTypeManager;

        public SubsetInstantiator(global::Enterprise.Configuration.Storage.ISubsetStorageFactory subsetStorageFactoryResolverAdapter, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
            _subsetTypeManager = subsetTypeManager;
        }

        public IDefaultSubsetProvider DefaultSubsetsProvider { get; set; }

        /// <summary>The default subset of its provider, else a subset with default values.</summary>
        public object CreateDefaultSubset(System.Type type)
        {
            return DefaultSubsetsProvider != null
                ? DefaultSubsetsProvider.CreateDefaultSubset(type)
                : global::Common.Configuration.SubsetsInformation.DefaultSubsetsProvider.CreateEmptySubset(_subsetTypeManager, type);
        }
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public class AntispamBlacklistViewAspectSubsetDefaultValuesProvider
    {
        public AntispamBlacklistViewAspectSubsetDefaultValuesProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ColumnDefinitionsSubsetFactory columnDefinitionsSubsetFactory)
        {
        }

        public object Build()
        {
            return default;
        }
    }

    public class AntispamWhitelistViewAspectSubsetDefaultValuesProvider
    {
        public AntispamWhitelistViewAspectSubsetDefaultValuesProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ColumnDefinitionsSubsetFactory columnDefinitionsSubsetFactory)
        {
        }

        public object Build()
        {
            return default;
        }
    }

    public class BackupViewAspectSubsetDefaultValuesProvider
    {
        public BackupViewAspectSubsetDefaultValuesProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ColumnDefinitionsSubsetFactory columnDefinitionsSubsetFactory)
        {
        }

        public object Build()
        {
            return default;
        }
    }

    public class ColumnDefinitionsSubsetFactory
    {
        public ColumnDefinitionsSubsetFactory(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }

    /// <summary>Hands out the default subsets it is given, and a subset with default values for any other type.</summary>
    public class DefaultSubsetsProvider : IDefaultSubsetProvider
    {
        private readonly global::Enterprise.Configuration.Persistence.ISubsetTypeManager _subsetTypeManager;
        private readonly object[] _defaultSubsets;

        public DefaultSubsetsProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, params object[] defaultSubsets)
        {
            _subsetTypeManager = subsetTypeManager;
            _defaultSubsets = defaultSubsets;
        }

        public object CreateDefaultSubset(System.Type type)
        {
            foreach (var subset in _defaultSubsets)
            {
                if (type.IsInstanceOfType(subset))
                {
                    return subset;
                }
            }
            return CreateEmptySubset(_subsetTypeManager, type);
        }

        public static object CreateEmptySubset(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, System.Type type)
        {
            return typeof(global::Enterprise.Configuration.Persistence.ISubsetTypeManager).GetMethod("CreateObject").MakeGenericMethod(type).Invoke(subsetTypeManager, null);
        }
    }
}

namespace Common.Configuration.SubsetsInformation
{
    public static class SubsetUpgradersCreator
    {
        public static ISubsetUpgrader[] CreateSubsetUpgraders(Enterprise.Configuration.SubsetTraits.SubsetUpgraderTools subsetUpgraderTools, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider)
        {
            return new ISubsetUpgrader[0];
        }
    }
}

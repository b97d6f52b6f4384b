// Stand-in for the maker's Common.UserScanExclusion (not available here): plain.
using System;
using BusinessRules.Antispam;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Common.ActiveDirectory.ChangeTracking;
using Common.ActiveDirectoryProviders;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Scanning;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Scanning.Antivirus;
using Enterprise.Updater.Tasks;

namespace Common.UserScanExclusion
{
    public class AggregatedBasesBackuper
    {
        public AggregatedBasesBackuper(IBasesBackuper[] basesBackupers)
        {
        }
    }

    public class BasesBackuperDisablerWrapper
    {
        public BasesBackuperDisablerWrapper(AggregatedBasesBackuper aggregatedBasesBackuper)
        {
        }
    }

    public class BasesIssueDateFormatter
    {
        public BasesIssueDateFormatter(object value1, object value2)
        {
        }
    }

    public class BasesIssueDateProvider
    {
        public BasesIssueDateProvider(Func<IAntivirusUpdateStatusSubset> value, IResourceProvider resourceProvider, ISupportInformationLogger supportInformationLogger, BasesIssueDateFormatter basesIssueDateFormatter)
        {
        }
    }

    public interface IAntivirusExclusionSettings3
    {
    }

    public interface IDomainUserMemberOfUserRoleChecker
    {
    }

    public interface IMimeParser
    {
    }

    public class KasStatus
    {
    }

    public class ProfileSettingsPullingSynchronizer
    {
        public ProfileSettingsPullingSynchronizer(ISubsetDescriptionProvider subsetDescriptionProvider, ServerProfileStatusProvider serverProfileStatusProvider, global::Enterprise.Configuration.Storage.ISubsetStorageFactory subsetStorageFactoryResolverAdapter, IConfigurationManager configurationManager, IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IActiveDirectoryChangeTracker activeDirectoryChangeTracker, object value, string v, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider)
        {
        }

        public object ProductInstallationList { get; set; }
    }

    public class SubnetMaskParser
    {
    }

    public class TrustedMessageChecker
    {
        public TrustedMessageChecker(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }
}

namespace Common.UserScanExclusion
{
    public class GroupExpandedUserScanExclusionsProviderArguments<T>
    {
        public GroupExpandedUserScanExclusionsProviderArguments(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ISubsetUpdatedEventRaiser subsetChangesNotifier, RenviliaActiveDirectoryGroupMembersProvider activeDirectoryGroupMembersProvider, ActiveDirectoryMemberEmailsProvider activeDirectoryMemberEmailsProvider, object userScanExclusionSubsetHolder, IDelayedJobExecuter scheduler, global::Enterprise.Common.Logging.IComponentLogger logger, TimeSpan invalidationInterval)
        {
        }
    }
}

namespace Common.UserScanExclusion
{
    public class AntiphishingScannerBasesSmokeTester : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester
    {
        public AntiphishingScannerBasesSmokeTester(IEngineStatusProvider engineStatusProvider)
        {
        }
    }

    public class NullGroupExpandedUserScanExclusionsProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
    }

    public class OnDemandMailboxScanningPublicFolderPathsSubsetStorage : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public OnDemandMailboxScanningPublicFolderPathsSubsetStorage(IPublicFolderListProvider publicFolderListProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class ScannerBasesSmokeTester : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester
    {
        public ScannerBasesSmokeTester(AntivirusScannerStatusProvider antivirusScannerStatusProvider)
        {
        }
    }
}

// Stand-in for the maker's Common.ActiveDirectoryProviders (not available here): plain.
using Common.ActiveDirectory;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration.Diagnostics;
using Common.Configuration;
using Common.Logging;
using Common.UserScanExclusion;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using System;
using Watchdog.Implementation.Configuration;

namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryGroupMembersDataProvider
    {
        public ActiveDirectoryGroupMembersDataProvider(global::Enterprise.Common.Logging.IComponentLogger componentLogger, IDirectoryEntryFactory directoryEntryFactory)
        {
        }
    }

    public class ActiveDirectoryMemberEmailsProvider
    {
        public ActiveDirectoryMemberEmailsProvider(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IDirectoryEntryFactory directoryEntryFactory)
        {
        }
    }

    public class ProfileCentralizationSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public ProfileCentralizationSubsetProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ServerProfileStatusProvider serverProfileStatusProvider)
        {
        }
    }

    public class RenviliaActiveDirectoryGroupMembersProvider
    {
        public RenviliaActiveDirectoryGroupMembersProvider(ActiveDirectoryGroupMembersDataProvider activeDirectoryGroupMembersDataProvider)
        {
        }
    }

    public class ServerProfileStatusProvider : global::Common.Configuration.IServerProfileStatusProvider
    {
        public ServerProfileStatusProvider(Func<CachingConfigurationManager> value, IExchangeServerEnvironment exchangeServerEnvironment, string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public ServerProfileStatus GetServerProfileStatus()
        {
            return default;
        }
    }
}

namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryDagClusterWatcher : global::Common.Dag.IDagClusterWatcher
    {
        public ActiveDirectoryDagClusterWatcher(IDirectoryEntryFactory directoryEntryFactory, IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v)
        {
        }
    }

    public class AggregatedRoleSidProvider
    {
        public AggregatedRoleSidProvider(IRoleSidProvider[] roleSidProviders)
        {
        }

        public AggregatedRoleSidProvider(IRoleSidProvider roleSidProvider, AllProfilesRoleSidProvider allProfilesRoleSidProvider)
        {
        }
    }

    public class DirectoryEntryFactoryWithDcRediscovery : global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory
    {
        public DirectoryEntryFactoryWithDcRediscovery(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport)
        {
        }
    }

    public class DomainUserMemberOfUserRoleCheckerWithEdgeMode : global::Common.UserScanExclusion.IDomainUserMemberOfUserRoleChecker, global::Enterprise.Common.ActingUser.IDomainUserMemberOfUserRoleChecker
    {
        public DomainUserMemberOfUserRoleCheckerWithEdgeMode(LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport, Func<DomainUserMemberOfUserRoleCheckerMemoizerDecorator> value1, Func<IDomainUserMemberOfUserRoleChecker> value2)
        {
        }
    }

    public interface IRoleSidProvider
    {
    }

    public class MailboxClusteringModeSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public MailboxClusteringModeSubsetProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, IExchangeServerEnvironment exchangeServerEnvironment)
        {
        }
    }

    public class RenviliaDiagnosticsSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public RenviliaDiagnosticsSubsetProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, Func<AggregatedModuleChecker> value, Func<IModuleChecker> antivirusScannerChecker, Func<IModuleChecker> sqlDatabaseChecker)
        {
        }
    }

    public class ServerProfileRoleSidProviderFactory
    {
        public ServerProfileRoleSidProviderFactory(ServerProfileStatusProvider serverProfileStatusProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public IRoleSidProvider Create()
        {
            return default;
        }
    }
}

namespace Common.ActiveDirectoryProviders
{
    public class DomainUserMemberOfUserRoleCheckerMemoizerDecorator
    {
        public DomainUserMemberOfUserRoleCheckerMemoizerDecorator(DomainUserMemberOfUserRoleChecker domainUserMemberOfUserRoleChecker, IDelayedJobExecuter delayedJobExecuter)
        {
        }
    }
}

namespace Common.ActiveDirectoryProviders
{
    public class AlwaysOutOfProfileStatusProvider : global::Common.Configuration.IServerProfileStatusProvider
    {
        public global::Common.Configuration.ServerProfileStatus GetServerProfileStatus()
        {
            return global::Common.Configuration.ServerProfileStatus.DisabledProfile;
        }
    }
}

namespace Common.ActiveDirectoryProviders
{
    public class AllProfilesRoleSidProvider
    {
        public AllProfilesRoleSidProvider(IComponentLogger<ConsoleLogEvents> componentLogger, IProfileSettingsProvider profileSettingsProvider, IProfileRoleSidProviderFactory profileRoleSidProviderFactory)
        {
        }
    }
}

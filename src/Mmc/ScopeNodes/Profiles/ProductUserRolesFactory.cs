/*
 * Builds the user-roles object for one profile by composing role checkers from services that the
 * constructor receives once and shares across calls. CreateUserRoles merges the shared role SID
 * provider with one created for the profile's name, and feeds the merged provider into a
 * domain-membership checker. It then hands an edge-mode checker the LDAP resolver and two
 * factories: one wraps the domain checker in a memoizing decorator driven by the delayed job
 * executer, the other returns a fixed stub. Exceptions reported by the resulting ProductUserRoles
 * go to the error presenter.
 */
using Common.ActiveDirectory;
using Common.ActiveDirectoryConfigurationStorage;
using Common.ActiveDirectoryProviders;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Configuration.SecurityForExchange.Profiles;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
    public class ProductUserRolesFactory : IProductUserRolesFactory
    {
        private readonly IRoleSidProvider _roleSidProvider;
        private readonly IProfileRoleSidProviderFactory _profileRoleSidProviderFactory;
        private readonly DirectoryEntryFactory _directoryEntryFactory;
        private readonly IResourceProvider _resourceProvider;
        private readonly IComponentLogger<ActiveDirectoryLoggerEventType> _activeDirectoryLogger;
        private readonly IGroupMembersProvider _groupMembersProvider;
        private readonly LdapDcResolverWithAdamSupport _ldapPathResolver;
        private readonly TimePollingDelayedJobExecuter _delayedJobExecuter;
        private readonly SilentableErrorPresenter _errorPresenter;

        public ProductUserRolesFactory(
            IRoleSidProvider roleSidProvider,
            IProfileRoleSidProviderFactory profileRoleSidProviderFactory,
            DirectoryEntryFactory directoryEntryFactory,
            IResourceProvider resourceProvider,
            IComponentLogger<ActiveDirectoryLoggerEventType> activeDirectoryLogger,
            IGroupMembersProvider groupMembersProvider,
            LdapDcResolverWithAdamSupport ldapPathResolver,
            TimePollingDelayedJobExecuter delayedJobExecuter,
            SilentableErrorPresenter errorPresenter)
        {
            _roleSidProvider = roleSidProvider;
            _profileRoleSidProviderFactory = profileRoleSidProviderFactory;
            _directoryEntryFactory = directoryEntryFactory;
            _resourceProvider = resourceProvider;
            _activeDirectoryLogger = activeDirectoryLogger;
            _groupMembersProvider = groupMembersProvider;
            _ldapPathResolver = ldapPathResolver;
            _delayedJobExecuter = delayedJobExecuter;
            _errorPresenter = errorPresenter;
        }

        public IProductUserRoles CreateUserRoles(IProfileSettings profile)
        {
            // Each call builds a new profile-specific SID provider from profile.Name, so profile
            // must be non-null, and the shared _roleSidProvider is combined with it rather than
            // replaced.
            var aggregatedRoleSidProvider = new AggregatedRoleSidProvider(
                _roleSidProvider,
                _profileRoleSidProviderFactory.Create(profile.Name));
            var domainUserMemberOfUserRoleChecker = new DomainUserMemberOfUserRoleChecker(
                _directoryEntryFactory,
                _activeDirectoryLogger,
                _resourceProvider,
                _groupMembersProvider,
                aggregatedRoleSidProvider);

            // Both inner checkers are passed as factories, so the memoizer and the stub are built
            // only when the edge-mode checker invokes them; every memoizer it creates wraps the
            // same domain checker instance.
            var roleCheckerWithEdgeMode = new DomainUserMemberOfUserRoleCheckerWithEdgeMode(
                _ldapPathResolver, 
                () => new DomainUserMemberOfUserRoleCheckerMemoizerDecorator(
                    domainUserMemberOfUserRoleChecker, 
                    _delayedJobExecuter),
                () => new RenviliaDomainUserMemberOfUserRoleCheckerStub(true, false, false));

            // Exceptions that ProductUserRoles hands to this callback are shown through the shared
            // error presenter.
            return new ProductUserRoles(roleCheckerWithEdgeMode, exception => _errorPresenter.PresentError(exception));
        }
    }
}

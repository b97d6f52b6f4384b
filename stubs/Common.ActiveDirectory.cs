// Stand-in for the maker's Common.ActiveDirectory (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.Logging;

namespace Common.ActiveDirectory
{
    public class ActiveDirectoryPartitionResolver : global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryConfigurationPartitionResolver
    {
        public ActiveDirectoryPartitionResolver(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class LdapDcResolverWithAdamSupport
    {
        public LdapDcResolverWithAdamSupport(LdapDcResolverWithConfiguredDc ldapDcResolverWithConfiguredDc, object v1, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider, bool v2)
        {
        }

        public bool IsAdamModeEnabled { get; set; }
    }
}

namespace Common.ActiveDirectory
{
    public static class AdamHelper
    {
        public static object GetDcName()
        {
            return default;
        }
    }

    public static class LdapPathResolverHelpers
    {
        public static object CreateLdapPathResolver(object domainController, IComponentIdAwareComponentLogger<ConfigurationEventType> componentIdAwareComponentLogger, ICurrentTimeProvider currentTimeProvider, bool v)
        {
            return default;
        }
    }
}

namespace Common.ActiveDirectory
{
    public interface IActiveDirectoryDomainControllerSubset
    {
        string DomainController { get; set; }
    }
}

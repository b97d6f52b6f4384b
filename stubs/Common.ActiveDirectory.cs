// Stand-in for the maker's Common.ActiveDirectory (not available here): plain.
namespace Common.ActiveDirectory
{
    public class ActiveDirectoryPartitionResolver
    {
    }

    public class LdapDcResolverWithAdamSupport
    {
    }
}

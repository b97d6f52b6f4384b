// Stand-in for the maker's Common.UserScanExclusion (not available here): plain.
namespace Common.UserScanExclusion
{
    public class AggregatedBasesBackuper
    {
    }

    public class BasesBackuperDisablerWrapper
    {
    }

    public class BasesIssueDateFormatter
    {
    }

    public class BasesIssueDateProvider
    {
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
    }

    public class SubnetMaskParser
    {
    }

    public class TrustedMessageChecker
    {
    }
}

namespace Common.UserScanExclusion
{
    public class GroupExpandedUserScanExclusionsProviderArguments<T>
    {
    }
}

namespace Common.UserScanExclusion
{
    public class AntiphishingScannerBasesSmokeTester
    {
    }

    public class NullGroupExpandedUserScanExclusionsProvider
    {
    }

    public class OnDemandMailboxScanningPublicFolderPathsSubsetStorage
    {
    }

    public class ScannerBasesSmokeTester
    {
    }
}

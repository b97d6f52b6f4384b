// Stand-in for the maker's Enterprise.Configuration.Subsets.Updates (not available here): plain.
namespace Enterprise.Configuration.Subsets.Updates
{
    public interface IAntispamUpdateStatusSubset
    {
    }

    public interface IAntivirusUpdateStatusSubset
    {
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public class ProgressInfo
    {
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public interface IUpdaterTaskSettings
    {
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public interface IBasesDistributionUpdateStatusSubset
    {
    }

    public interface IInstallationIdentitySubset
    {
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public enum UpdateResultCode
    {
        UpdateTransactionFailure
    }
}

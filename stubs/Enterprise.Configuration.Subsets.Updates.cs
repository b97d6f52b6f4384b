// Stand-in for the maker's Enterprise.Configuration.Subsets.Updates (not available here): plain.
using System;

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
        public ProgressInfo(int v)
        {
        }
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
        Guid InstallationIdentifier { get; set; }
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public enum UpdateResultCode
    {
        UpdateTransactionFailure
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public interface IUpdateSourceSettings
    {
    }

    public interface IUpdaterConnectionSettingsSubset3
    {
    }
}

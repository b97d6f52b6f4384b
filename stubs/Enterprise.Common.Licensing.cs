// Stand-in for the maker's Enterprise.Common.Licensing (not available here): plain; the licensing provider contracts.
namespace Enterprise.Common.Licensing
{
    using System;
    using Enterprise.Common.Localizing;
    using Enterprise.Eka.Interfaces.Licensing;

    public interface ILicensingStatusProvider
    {
        LicensingStatusInfo2 GetLicensingStatusInfo();
    }

    public interface ILicensingProvider : ILicensingStatusProvider
    {
        LicenseOperationResult ChangeActiveKey(byte[] key);

        LicenseOperationResult ChangeAdditionalKey(byte[] key);

        LicenseOperationResult ApplyActivationCode(string activationCode);

        LicenseOperationResult RefreshTicket();

        void RefreshDataStorage();

        void RemoveActiveKey();

        void RemoveAdditionalKey();

        LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject);
    }

    public static class LicensingLocalizationHelpers
    {
        public static string GetExpirationDateString(bool isInstalled, DateTime expirationDate, IResourceProvider resourceProvider)
        {
            return isInstalled ? expirationDate.ToString("yyyy-MM-dd") : resourceProvider.GetString("Licensing_KeyNotInstalled");
        }
    }
}

namespace Enterprise.Common.Licensing
{
    public interface ILicensingStatusRefresher
    {
        void RefreshLicensingStatus();
    }
}

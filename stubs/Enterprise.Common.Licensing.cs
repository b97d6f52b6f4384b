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

namespace Enterprise.Common.Licensing
{
    using Enterprise.Eka.Interfaces.Licensing;

    /// <summary>A licensing provider whose status comes from a status provider of its own.</summary>
    public sealed class LicensingProviderWithAdditionalStatusProviderWrapper : ILicensingProvider
    {
        private readonly ILicensingProvider _licensingProvider;
        private readonly ILicensingStatusProvider _licensingStatusProvider;

        public LicensingProviderWithAdditionalStatusProviderWrapper(ILicensingProvider licensingProvider, ILicensingStatusProvider licensingStatusProvider)
        {
            _licensingProvider = licensingProvider;
            _licensingStatusProvider = licensingStatusProvider;
        }

        public LicensingStatusInfo2 GetLicensingStatusInfo() { return _licensingStatusProvider.GetLicensingStatusInfo(); }
        public LicenseOperationResult ChangeActiveKey(byte[] key) { return _licensingProvider.ChangeActiveKey(key); }
        public LicenseOperationResult ChangeAdditionalKey(byte[] key) { return _licensingProvider.ChangeAdditionalKey(key); }
        public LicenseOperationResult ApplyActivationCode(string activationCode) { return _licensingProvider.ApplyActivationCode(activationCode); }
        public LicenseOperationResult RefreshTicket() { return _licensingProvider.RefreshTicket(); }
        public void RefreshDataStorage() { _licensingProvider.RefreshDataStorage(); }
        public void RemoveActiveKey() { _licensingProvider.RemoveActiveKey(); }
        public void RemoveAdditionalKey() { _licensingProvider.RemoveAdditionalKey(); }
        public LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject) { return _licensingProvider.CheckLicenseApplicability(licenseObject); }
    }
}

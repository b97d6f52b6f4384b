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

    /// <summary>Hands each call on to the licensing provider it wraps, which it gets on the first call.</summary>
    public abstract class LicensingProviderWrapper : ILicensingProvider
    {
        private readonly System.Lazy<ILicensingProvider> _licensingProvider;

        protected LicensingProviderWrapper(System.Func<ILicensingProvider> getLicensingProvider)
        {
            _licensingProvider = new System.Lazy<ILicensingProvider>(getLicensingProvider);
        }

        public virtual LicensingStatusInfo2 GetLicensingStatusInfo() { return _licensingProvider.Value.GetLicensingStatusInfo(); }
        public LicenseOperationResult ChangeActiveKey(byte[] key) { return _licensingProvider.Value.ChangeActiveKey(key); }
        public LicenseOperationResult ChangeAdditionalKey(byte[] key) { return _licensingProvider.Value.ChangeAdditionalKey(key); }
        public LicenseOperationResult ApplyActivationCode(string activationCode) { return _licensingProvider.Value.ApplyActivationCode(activationCode); }
        public LicenseOperationResult RefreshTicket() { return _licensingProvider.Value.RefreshTicket(); }
        public void RefreshDataStorage() { _licensingProvider.Value.RefreshDataStorage(); }
        public void RemoveActiveKey() { _licensingProvider.Value.RemoveActiveKey(); }
        public void RemoveAdditionalKey() { _licensingProvider.Value.RemoveAdditionalKey(); }
        public LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject) { return _licensingProvider.Value.CheckLicenseApplicability(licenseObject); }
    }

    /// <summary>A licensing provider whose status comes from a status provider of its own.</summary>
    public sealed class LicensingProviderWithAdditionalStatusProviderWrapper : LicensingProviderWrapper
    {
        private readonly ILicensingStatusProvider _licensingStatusProvider;

        public LicensingProviderWithAdditionalStatusProviderWrapper(ILicensingProvider licensingProvider, ILicensingStatusProvider licensingStatusProvider)
            : base(() => licensingProvider)
        {
            _licensingStatusProvider = licensingStatusProvider;
        }

        public override LicensingStatusInfo2 GetLicensingStatusInfo() { return _licensingStatusProvider.GetLicensingStatusInfo(); }
    }
}

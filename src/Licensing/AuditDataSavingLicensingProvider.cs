using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Licensing;
using Enterprise.Eka.Interfaces.Licensing;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Sets audit data in modifying licensing subset methods (before their call).
    /// </summary>
    public sealed class AuditDataSavingLicensingProvider : ILicensingProvider, ILicensingStatusProvider
    {
        private readonly ILicensingProvider _licensingProvider;
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditDataSavingLicensingProvider"/> class.
        /// </summary>
        /// <param name="licensingProvider">Licensing provider.</param>
        /// <param name="configurationManager">Configuration manager.</param>
        public AuditDataSavingLicensingProvider(ILicensingProvider licensingProvider, IConfigurationManager configurationManager)
        {
            _licensingProvider = licensingProvider;
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Gets the licensing status.
        /// </summary>
        /// <returns>Licensing status</returns>
        public LicensingStatusInfo2 GetLicensingStatusInfo()
        {
            // Read-only, so it passes through without writing audit data.
            return _licensingProvider.GetLicensingStatusInfo();
        }

        /// <summary>
        /// Changes the active key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Result of operation</returns>
        public LicenseOperationResult ChangeActiveKey(byte[] key)
        {
            // The WCF caller's login is written before the key change. It is therefore stored
            // before the change lands, and it stays stored even if the call fails.
            UpdateAuditData();
            return _licensingProvider.ChangeActiveKey(key);
        }

        /// <summary>
        /// Changes the additional key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Result of operation</returns>
        public LicenseOperationResult ChangeAdditionalKey(byte[] key)
        {
            UpdateAuditData();
            return _licensingProvider.ChangeAdditionalKey(key);
        }

        /// <summary>
        /// Applies the activation code.
        /// </summary>
        /// <param name="activationCode">Activation code</param>
        /// <returns>Result of operation</returns>
        public LicenseOperationResult ApplyActivationCode(string activationCode)
        {
            UpdateAuditData();
            return _licensingProvider.ApplyActivationCode(activationCode);
        }

        /// <summary>
        /// Refreshes the ticket.
        /// </summary>
        /// <returns>Result of operation.</returns>
        public LicenseOperationResult RefreshTicket()
        {
            // Not audited: a ticket refresh leaves the stored login as it was.
            return _licensingProvider.RefreshTicket();   
        }

        /// <summary>
        /// Refreshes the data storage.
        /// </summary>
        public void RefreshDataStorage()
        {
            _licensingProvider.RefreshDataStorage();
        }

        /// <summary>
        /// Removes the active key.
        /// </summary>
        public void RemoveActiveKey()
        {
            UpdateAuditData();
            _licensingProvider.RemoveActiveKey();
        }

        /// <summary>
        /// Removes the additional key.
        /// </summary>
        public void RemoveAdditionalKey()
        {
            UpdateAuditData();
            _licensingProvider.RemoveAdditionalKey();
        }

        /// <summary>
        /// Checks the license applicability.
        /// </summary>
        /// <param name="licenseObject">Object to check.</param>
        /// <returns>Applicability check result</returns>
        public LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject)
        {
            return _licensingProvider.CheckLicenseApplicability(licenseObject);
        }

        /// <summary>
        /// Writes the WCF caller's login into the licensing data subset.
        /// UserChangedLicensingEventLoggerBinder treats a non-blank login as a change made by a
        /// user, so every user-driven key or activation code change must call this first.
        /// </summary>
        private void UpdateAuditData()
        {
            _configurationManager.ForceModify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = UserLoginExtractor.GetWcfUserLogin());
        }
    }
}

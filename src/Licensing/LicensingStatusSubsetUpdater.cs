/*
 * Keeps the functionality level stored in the licensing status configuration subset in step with
 * the licensing status provider. The constructor subscribes to the status-changed event. Each
 * event reloads the current status and the subset, and saves the subset only if the level differs.
 */
using Enterprise.Common.Licensing;
using Enterprise.Configuration;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Licensing.LicensingStatus;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Licensing status subset updater.
    /// </summary>
    public sealed class LicensingStatusSubsetUpdater
    {
        private readonly ILicensingStatusProvider _licensingStatusProvider;
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensingStatusSubsetUpdater"/> class.
        /// </summary>
        /// <param name="licensingStatusChangedEventProvider">Licensing status changed event provider.</param>
        /// <param name="licensingStatusProvider">Licensing status provider.</param>
        /// <param name="configurationManager">Configuration manager.</param>
        public LicensingStatusSubsetUpdater(ILicensingStatusChangedEventProvider licensingStatusChangedEventProvider,
            ILicensingStatusProvider licensingStatusProvider,
            IConfigurationManager configurationManager)
        {
            _licensingStatusProvider = licensingStatusProvider;
            _configurationManager = configurationManager;
            // Subscribing in the constructor means updates start as soon as the object exists. The
            // event provider's delegate also keeps this instance reachable.
            licensingStatusChangedEventProvider.LicensingStatusChanged += UpdateLicensingStatus;
        }

        private void UpdateLicensingStatus()
        {
            // The fresh status is read before the subset is loaded, and the comparison below uses
            // both.
            LicensingStatusInfo2 newLicensingInfo = _licensingStatusProvider.GetLicensingStatusInfo();
            Configuration.SecurityForExchange.Licensing.ILicensingStatusSubset subset =
                _configurationManager.Load<Configuration.SecurityForExchange.Licensing.ILicensingStatusSubset>();
            // If the stored level already equals the new one, nothing is saved. Otherwise only
            // FunctionalityLevel changes, and the subset's other values are saved as loaded.
            if (subset.FunctionalityLevel != newLicensingInfo.FunctionalityLevel)
            {
                subset.FunctionalityLevel = newLicensingInfo.FunctionalityLevel;
                _configurationManager.Save(subset);
            }
        }
    }
}

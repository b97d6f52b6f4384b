using Enterprise.Common;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Licensing;
using Enterprise.Licensing;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// User changed licensing event logger binder.
    /// </summary>
    public sealed class UserChangedLicensingEventLoggerBinder
    {
        private readonly IConfigurationLoader _configurationLoader;
        private readonly UserChangedLicensingEventLogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserChangedLicensingEventLoggerBinder"/> class.
        /// </summary>
        /// <param name="logger">Logger.</param>
        /// <param name="configurationLoader">Configuration loader.</param>
        public UserChangedLicensingEventLoggerBinder(UserChangedLicensingEventLogger logger, IConfigurationLoader configurationLoader)
        {
            _configurationLoader = configurationLoader;
            _logger = logger;
        }

        /// <summary>
        /// Performs user changed licensing event logging.
        /// </summary>
        public void LogUserChangedLicensing()
        {
            // AuditDataSavingLicensingProvider writes this login before each key or activation
            // code change.
            IAuditDataHolder licensingSubset = _configurationLoader.Load<ILicensingDataSubset>();
            if (WasSubsetChangedManually(licensingSubset))
            {
                _logger.LogLicenseWasChangedByUser(licensingSubset.AuditDataUserLogin);
            }
        }

        private static bool WasSubsetChangedManually(IAuditDataHolder auditDataHolder)
        {
            // A blank login means no audited user change was recorded, so nothing is logged.
            return auditDataHolder.AuditDataUserLogin.IsNotBlank();
        }
    }
}

/*
 * Writes licensing status changes to the event log and formats key information for this product.
 * It starts watching for licensing changes only once a server identity is known.
 */
using Enterprise.Common;

namespace Renvilia.Containers.Licensing
{
	public sealed class RenviliaLicensingStatusChangeEventLogWriter : Enterprise.Licensing.LicensingStatusChangeEventLogWriterBase
	{
		public RenviliaLicensingStatusChangeEventLogWriter(Enterprise.Licensing.LicensingStatusChangeEventLogWriterParameters parameters )
			: base( parameters )
		{
		}

        public Configuration.SecurityForExchange.ExchangeServer.IServerProductInstallation3 ServerProductInstallation
        {
            get { throw new System.NotSupportedException(); }
            // The getter always throws, so in practice the property is set-only. Watching starts
            // at the first value whose ServerIdentifier is not blank; if no installation was
            // stored before that, the licensing status is initialized first. For example, setting
            // a blank-id value and then a non-blank one skips initialization but still starts
            // watching. Every set stores the value.
            set
            {
                // Until watching starts, value must not be null, because its ServerIdentifier is
                // read here.
                if (!_isLicensingWatched)
                {
                    if (value.ServerIdentifier.IsNotBlank())
                    {
                        _isLicensingWatched = true;
                        if (_serverProductInstallation == null)
                        {
                            InitializeLicensingStatus();
                        }
                        StartWatchLicensingChanges();
                    }
                }
                _serverProductInstallation = value;
            }
        }

		/// <summary>
		/// For an activation ticket the expiration date comes from the licensing status info, not
		/// the key info. The license count is formatted with FormatProvider, and the serial number
		/// is passed through unchanged.
		/// </summary>
		protected override string CreateKeyInfoString( Enterprise.Eka.Interfaces.Licensing.LicenseKeyInfo2 keyInfo, Enterprise.Eka.Interfaces.Licensing.LicensingStatusInfo2 licensingStatusInfo)
		{
		    return Enterprise.Common.Localizing.ResourcesStringsResourceProviderHelper.GetString_Licensing_KeyInfo(
		        ResourceProvider,
		        Enterprise.Common.Licensing.LicensingLocalizationHelpers.GetExpirationDateString(
		            keyInfo.IsInstalled,
		            keyInfo.IsActivationTicket ? licensingStatusInfo.LicenseExpirationDate : keyInfo.LicenseExpirationDate,
		            ResourceProvider
		            ),
		        keyInfo.LicensesCount.ToString(FormatProvider),
		        keyInfo.SerialNumber
		        );
		}

        private bool _isLicensingWatched;
        private Configuration.SecurityForExchange.ExchangeServer.IServerProductInstallation3 _serverProductInstallation;
	}
}

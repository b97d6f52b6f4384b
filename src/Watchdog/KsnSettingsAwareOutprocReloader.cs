/*
 * Tracks KSN cloud settings assigned through a property and reloads the antispam bases
 * out-of-process controller when a change affects KpsnCloud. A reload happens when the cloud type
 * switches to or from KpsnCloud, or stays KpsnCloud while any of three private data collections
 * differs. The first assignment, made while the stored value is still null, only stores the
 * settings. The reload runs through the antispam bases guard's ExecuteGuarded.
 */
using System;
using System.Linq;
using Configuration.SecurityForExchange.Ksn;
using Enterprise.Common;
using Enterprise.Common.OutprocInfrastructure;
using Enterprise.Common.Threading;

namespace Renvilia.Containers.Watchdog
{
    public sealed class KsnSettingsAwareOutprocReloader
    {
        private readonly IOutprocControllersReloader _controllersReloader;
        private readonly IReadWriteGuard _antispamBasesGuard;
        private readonly IReadWriteGuard _antivirusBasesGuard;

        /// <summary>
        /// Null until the first assignment; a null old value suppresses the reload.
        /// </summary>
        private IKsnCloudSettingsSubset4 _ksnCloudSettingsSubset;

        public KsnSettingsAwareOutprocReloader(IOutprocControllersReloader controllersReloader,
            IReadWriteGuard antispamBasesGuard,
            IReadWriteGuard antivirusBasesGuard)
        {
            _controllersReloader = controllersReloader;
            _antispamBasesGuard = antispamBasesGuard;
            _antivirusBasesGuard = antivirusBasesGuard;
        }

        public IKsnCloudSettingsSubset4 KsnCloudSettingsSubset
        {
            get { return _ksnCloudSettingsSubset; }
            set
            {
                // Compares before storing, so the field still holds the previous settings at this
                // point.
                ReloadControllersIfRequired(_ksnCloudSettingsSubset, value);

                _ksnCloudSettingsSubset = value;
            }
        }

        private void ReloadControllersIfRequired([NullIsOk]IKsnCloudSettingsSubset4 oldSettings, IKsnCloudSettingsSubset4 newSettings)
        {
            // Example: the first set stores X with no reload; setting Y next reloads if X is any
            // other type and Y is KpsnCloud.
            if (oldSettings == null)
            {
                return;
            }

            if (KpsnIsTurningOn(oldSettings, newSettings) ||
                KpsnIsTurningOff(oldSettings, newSettings) ||
                FilesChangedForKpsn(oldSettings, newSettings))
            {
                // Only the controller with the AS bases controller id is reloaded.
                _antispamBasesGuard.ExecuteGuarded(() => _controllersReloader.ReloadControllers(StaticConfiguration.AS.BasesControllerId));
            }
        }

        /// <summary>
        /// True only when both old and new settings are KpsnCloud. SequenceEqual compares elements
        /// in order, so the same elements in a different order count as a change.
        /// </summary>
        private bool FilesChangedForKpsn(IKsnCloudSettingsSubset4 oldSettings, IKsnCloudSettingsSubset4 newSettings)
        {
            return oldSettings.KsnCloudType == KsnCloudType.KpsnCloud &&
                   newSettings.KsnCloudType == KsnCloudType.KpsnCloud &&
                   (!oldSettings.KcPrivateXms.SequenceEqual(newSettings.KcPrivateXms) ||
                    !oldSettings.KhPrivateXms.SequenceEqual(newSettings.KhPrivateXms) ||
                    !oldSettings.KsncliPrivateDat.SequenceEqual(newSettings.KsncliPrivateDat));
        }

        private static bool KpsnIsTurningOn(IKsnCloudSettingsSubset4 oldSettings, IKsnCloudSettingsSubset4 newSettings)
        {
            // Switches from any other cloud type to KpsnCloud.
            return newSettings.KsnCloudType == KsnCloudType.KpsnCloud && oldSettings.KsnCloudType != KsnCloudType.KpsnCloud;
        }

        private static bool KpsnIsTurningOff(IKsnCloudSettingsSubset4 oldSettings, IKsnCloudSettingsSubset4 newSettings)
        {
            // Switches from KpsnCloud to any other cloud type.
            return newSettings.KsnCloudType != KsnCloudType.KpsnCloud && oldSettings.KsnCloudType == KsnCloudType.KpsnCloud;
        }
    }
}

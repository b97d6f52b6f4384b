/*
 * Adds a version stored in the local configuration to the base upgrade logic. UpgradeConfiguration
 * reads that version into a field, runs the base upgrade, and then writes the current product
 * version back. The other overrides compare the field against ProductVersion, so they depend on
 * UpgradeConfiguration having loaded it first.
 */
using System;
using Common.Configuration.ConfigurationVersioning;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Exchange.NetworkScanWizard.Attributes;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.Subsets.PortableComputers.Attributes;
using Enterprise.Configuration.Subsets.Proxy.Attributes;
using Enterprise.Configuration.Subsets.ScopeOfProtection.Classic.Attributes;
using Enterprise.Configuration.Subsets.ServerInstallationSettings;
using Enterprise.Configuration.Subsets.ServerInstallationSettings.Attributes;
using Enterprise.Configuration.Subsets.SmartPhone.Attributes;
using Enterprise.Configuration.Subsets.WitmConnectionSettings.Attributes;
using Common.Configuration.SubsetsInformation;
using Configuration.SecurityForExchange;

namespace Renvilia.Containers.Watchdog
{
    public sealed class WatchdogConfigurationUpgrader : ConfigurationUpgrader
    {
        /// <summary>
        /// Set only in UpgradeConfiguration. It is read by SubsetIsOutdated,
        /// DoesAnyProductVersionLessThanCurrent and GetProductVersionByAreas.
        /// </summary>
        private ShortVersion _productVersionInConfigurationLocal;

        public WatchdogConfigurationUpgrader(ConfigurationUpgraderParameters parameters) : base(parameters)
        {
        }

        public override bool SubsetIsOutdated(Type subsetType)
        {
            // A file-stored subset is outdated only if the local version is below ProductVersion
            // and is not DefaultProductVersion. For example, local 1.0 against current 2.0 is
            // outdated, but a default local version falls through to the base check.
            var subsetWithFileLocalStorageAndProductVersionOutdated = TraitsHelper.SubsetHasTrait<FileStoredSubsetTrait>(Parameters.SubsetDescriptionProvider, subsetType)
                                                                      && _productVersionInConfigurationLocal.IsLessThan(ProductVersion) && _productVersionInConfigurationLocal != DefaultProductVersion;

            return subsetWithFileLocalStorageAndProductVersionOutdated || base.SubsetIsOutdated(subsetType);
        }

        public override void UpgradeConfiguration()
        {
            // This is loaded before the base upgrade so that overrides called during that upgrade
            // see the stored version.
            _productVersionInConfigurationLocal = new ShortVersion(LoadSubset<IProductVersionSubsetLocal>().ProductVersion);
            
            base.UpgradeConfiguration();

            // Stamping the current version means that on the next run the local version equals
            // ProductVersion, so the file-stored check is false.
            Parameters.ConfigurationManager.Modify<IProductVersionSubsetLocal>(subset => subset.ProductVersion = ProductVersion.ToString());

            var debuggingSettings = Parameters.ConfigurationManager.Load<IDebuggingSettings>();
            // The flag is cleared once, and the settings are saved only if the flag was set.
            if (debuggingSettings.UseLastInstallationData)
            {
                debuggingSettings.UseLastInstallationData = false;
                Parameters.ConfigurationManager.Save(debuggingSettings);
            }
        }

        protected override bool DoesAnyProductVersionLessThanCurrent()
        {
            return _productVersionInConfigurationLocal.IsLessThan(ProductVersion) || base.DoesAnyProductVersionLessThanCurrent();
        }

        protected override string GetProductVersionByAreas()
        {
            // The local part is appended directly to the base text, with no separator added.
            return base.GetProductVersionByAreas() + $"Local configuration version={_productVersionInConfigurationLocal}";
        }
    }
}

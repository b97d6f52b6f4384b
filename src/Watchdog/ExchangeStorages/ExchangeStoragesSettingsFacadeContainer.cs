/*
 * Picks which storages-settings container the watchdog uses, by reading the deployment information
 * once when it is constructed.
 */
using Configuration.SecurityForExchange;
using Enterprise.Common.LiteContainer;

namespace Renvilia.Containers.Watchdog.ExchangeStorages
{
    public sealed class ExchangeStoragesSettingsFacadeContainer : LiteContainerBase
    {
        public ExchangeStoragesSettingsFacadeContainer(
            ILiteContainer container,
            WatchdogContainer watchdogContainer)
            : base(container)
        {
            var deploymentInformation = watchdogContainer.StartupContainer.DeploymentInformation();
            // Building either container registers its storage singleton in the shared container,
            // so only one of the two registrations is ever made; without AntivirusEws, settings
            // come from the stub.
            if (!deploymentInformation.IsComponentInstalled("AntivirusEws"))
                ExchangeStoragesSettingsContainer = new NoMailboxStoragesSettingsContainer(container, watchdogContainer);
            else
                ExchangeStoragesSettingsContainer = new Exchange2013StoragesSettingsContainer(container, watchdogContainer);
        }

        public IExchangeStoragesSettingsContainer ExchangeStoragesSettingsContainer { get; private set; }
    }
}

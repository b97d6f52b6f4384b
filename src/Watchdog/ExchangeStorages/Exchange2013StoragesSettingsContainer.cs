/*
 * Provides the storage for Exchange storages settings as a container singleton, with one
 * implementation per deployment case. The Exchange 2013 variant combines a DAG cluster watcher
 * with one storage for virtual-server or standalone setups and another for DAGs, both fed from
 * shared configuration services. The no-mailbox variant registers a stub storage that needs only
 * the subset type manager.
 */
using System;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration.Storage;

namespace Renvilia.Containers.Watchdog.ExchangeStorages
{
    public sealed class Exchange2013StoragesSettingsContainer : LiteContainerBase,
                                                                      IExchangeStoragesSettingsContainer
    {
        public Exchange2013StoragesSettingsContainer(
            ILiteContainer container,
            WatchdogContainer watchdogContainer)
            : base(container)
        {
            // Every call builds a new parameters object from the configuration container and the
            // server FQDN, so the two storage variants below each get their own instance.
            Func<ExchangeStoragesSettingsStorageBaseParameters> exchangeStoragesSettingsStorageBaseParameters = () =>
                new ExchangeStoragesSettingsStorageBaseParameters(
                    watchdogContainer.ConfigurationContainer.ConfigurationComponentLogger(),
                    watchdogContainer.ConfigurationContainer.SubsetTypeManager(),
                    watchdogContainer.ConfigurationContainer.DirectoryEntryFactory(),
                    watchdogContainer.ConfigurationContainer.ActiveDirectoryPathResolver(),
                    watchdogContainer.ConfigurationContainer.ConfigManager,
                    watchdogContainer.ServerFqdn(),
                    watchdogContainer.ConfigurationContainer.IsStubInstallation()
                    );

            // The composite receives both variants together with the DAG cluster watcher, and
            // nothing here picks a variant up front, so the choice between them is left to
            // ExchangeStoragesSettingsStorage.
            ExchangeStoragesSettingsStorage = Container.RegisterSingleton<ISubsetStorage>(() =>
                new ExchangeStoragesSettingsStorage(
                    watchdogContainer.ConfigurationContainer.DagClusterWatcher(),
                    new ExchangeStoragesSettingsStorageForVirtualServerOrStandalone(exchangeStoragesSettingsStorageBaseParameters()),
                    new ExchangeStoragesSettingsStorageForDag(exchangeStoragesSettingsStorageBaseParameters(), watchdogContainer.ConfigurationContainer.DagClusterWatcher())));
        }

        public Func<ISubsetStorage> ExchangeStoragesSettingsStorage { get; private set; }
    }
    
    
    /// <summary>
    /// Used when no mailbox component is deployed, so callers still get a storage through the same
    /// interface.
    /// </summary>
    public sealed class NoMailboxStoragesSettingsContainer : LiteContainerBase,
                                                                      IExchangeStoragesSettingsContainer
    {
        public NoMailboxStoragesSettingsContainer(
            ILiteContainer container,
            WatchdogContainer watchdogContainer)
            : base(container)
        {
            // The stub uses only the subset type manager and none of the Exchange or Active
            // Directory services that the other variant uses.
            ExchangeStoragesSettingsStorage = Container.RegisterSingleton<ISubsetStorage>(() =>
                new Configuration.SecurityForExchange.Storage.SettingsStorageStub(watchdogContainer.ConfigurationContainer.SubsetTypeManager()));
        }

        public Func<ISubsetStorage> ExchangeStoragesSettingsStorage { get; private set; }
    }
}

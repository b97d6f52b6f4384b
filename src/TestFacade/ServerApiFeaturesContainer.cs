/*
 * Wires up a container whose services mostly come from the remote side: each singleton factory
 * either fetches a service interface through the watchdog WCF provider or builds a local wrapper
 * around such services. Factories are stored as Func delegates and read other registered delegates
 * when invoked, so the configuration manager pulls in the settings service, the XML subset
 * serializer provider and the subset status updater. The base class reaches the data folder
 * through GetDataFolderPath, which goes through that configuration manager, and gets its object
 * store logger through the overridden property.
 */
using System;
using BackupServices.ClientFacade;
using Common.Configuration.BigListStorage;
using Common.Dashboard;
using Common.Processes;
using Enterprise.Common.Backup;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Services;
using Enterprise.Common.Services.Wcf;
using Enterprise.Common.Services.WcfHelpers;
using Enterprise.Common.Updater;
using Enterprise.Configuration;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.Subsets;
using Enterprise.Configuration.Transport;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Eka;
using Enterprise.Scheduling.Remote;
using Enterprise.TcpPortPublishing;
using Renvilia.Containers.Events;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Eka.Interfaces.ZufLight;
using Renvilia.Containers;
using Enterprise.Ksc.Integration.Common.Interfaces;
using Enterprise.Ksc.Integration;


namespace Renvilia.Containers.TestFacade
{
    public sealed class ServerApiFeaturesContainer : Common.Containers.CommonWatchdogClientContainerBase
    {
        private readonly Func<IXmlSubsetSerializerProvider> _xmlSubsetSerializerProvider;
        private readonly Func<IProvider> _watchdogWcfServiceProvider;

        public ServerApiFeaturesContainer(ILiteContainerContentManager container, Common.Containers.StartupEnvironmentContainer startupContainer, string serverName)
            : base(container, startupContainer, serverName, 13100)
        {
            // Holds the ServiceProvider delegate, which calls RemoteServiceProvider each time it
            // runs, so the remote factories below look up the provider when they run rather than
            // here.
            _watchdogWcfServiceProvider = this.ServiceProvider;
            _xmlSubsetSerializerProvider = this.RegisterSingleton<IXmlSubsetSerializerProvider>(this.CreateXmlSubsetSerializerProvider);
            this.SubsetTypeManager = this.RegisterSingleton(() => new SubsetTypeManager());
            this.SubsetStatusUpdater = this.RegisterSingleton(() => new SubsetUpdatingNotifier());
            this.SettingsService = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<ISettingsService>());
            // Registered after SettingsService, the serializer provider and SubsetStatusUpdater,
            // all of which CreateConfigurationManager reads when this factory runs.
            this.ConfigurationManager = this.RegisterSingleton(this.CreateConfigurationManager);
            // Combines the remote big-list modifier with the common container's XML serializer
            // provider and the registered SubsetTypeManager singleton.
            this.BigListSubsetModifierFactory = this.RegisterSingleton<IClientSideBigListSubsetModifierFactory>(() => new ClientSideBigListSubsetModifierFactory(_watchdogWcfServiceProvider().GetService<ITransportBigListSubsetModifier>(), this.StartupContainer.CommonContainer.XmlSerializerProvider(), this.SubsetTypeManager()));
            this.BackupPresentation = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<IBackupPresentation>());
            // The licensing provider handed out is a local wrapper joining two remote services:
            // the licensing provider and the separate licensing status provider.
            this.LicensingProvider = this.RegisterSingleton<ILicensingProvider>(() => new LicensingProviderWithAdditionalStatusProviderWrapper(_watchdogWcfServiceProvider().GetService<ILicensingProvider>(), _watchdogWcfServiceProvider().GetService<ILicensingStatusProvider>()));
            this.RemoteTaskManager = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<IRemoteTaskManager>());
            this.ComplianceInformationProvider = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<IComplianceInformationProvider>());
            this.ServerReportStatisticsDataLoader = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<Statistics.Automation.IServerReportStatisticsDataLoader>());
            this.DashboardDataProvider = this.RegisterSingleton(() => _watchdogWcfServiceProvider().GetService<IDashboardDataProvider>());
            // Both bases-age calculators take the common container's current-time provider, so
            // their age results follow the clock that provider gives.
            this.AntivirusBasesStateCalculator = this.RegisterSingleton(() => BasesAgeStatusCalculator.CreateAntivirusBasesAgeCalculator(this.StartupContainer.CommonContainer.CurrentTimeProvider()));
            this.AntispamBasesStateCalculator = this.RegisterSingleton(() => BasesAgeStatusCalculator.CreateAntispamBasesAgeCalculator(this.StartupContainer.CommonContainer.CurrentTimeProvider()));
            // Overrides the base class's logger with one whose component name is ObjectStore.
            this.ObjectStoreComponentLogger = this.RegisterSingleton<IComponentLogger>(() => new Enterprise.Logging.ComponentLogger("ObjectStore"));
        }
        public Func<IConfigurationManager> ConfigurationManager { get; }
        public Func<IClientSideBigListSubsetModifierFactory> BigListSubsetModifierFactory { get; }
        public Func<IBackupPresentation> BackupPresentation { get; }
        public Func<ILicensingProvider> LicensingProvider { get; }
        public Func<IRemoteTaskManager> RemoteTaskManager { get; }
        public Func<IComplianceInformationProvider> ComplianceInformationProvider { get; }
        /// <summary>
        /// Returns a new delegate on every read; it reaches RemoteServiceProvider only when that
        /// delegate is called.
        /// </summary>
        public Func<IProvider> ServiceProvider => () => this.RemoteServiceProvider();
        public Func<SubsetTypeManager> SubsetTypeManager { get; }
        public Func<Statistics.Automation.IServerReportStatisticsDataLoader> ServerReportStatisticsDataLoader { get; }
        public Func<IDashboardDataProvider> DashboardDataProvider { get; }
        

        public Func<BasesAgeStatusCalculator> AntivirusBasesStateCalculator { get; }
        public Func<BasesAgeStatusCalculator> AntispamBasesStateCalculator { get; }
        public Func<SubsetUpdatingNotifier> SubsetStatusUpdater { get; }
        public Func<ISettingsService> SettingsService { get; }
        protected override Func<IComponentLogger> ObjectStoreComponentLogger { get; }

        /// <summary>
        /// Resolves the data folder by loading the IProductFolders subset, so calling this invokes
        /// the configuration manager factory and, through it, the remote settings service.
        /// </summary>
        protected override string GetDataFolderPath()
        {
            return this.ConfigurationManager().Load<IProductFolders>().DataFolderPath;
        }

        /// <summary>
        /// Gives the remote configuration manager its own new SubsetTypeManager instead of the
        /// registered singleton, while the settings service, serializer provider and notifier come
        /// from the registered delegates.
        /// </summary>
        private IConfigurationManager CreateConfigurationManager()
        {
            return new RemoteConfigManager(this.SettingsService(), this._xmlSubsetSerializerProvider(), this.SubsetStatusUpdater(), new SubsetTypeManager());
        }
        /// <summary>
        /// Also builds a separate SubsetTypeManager and pairs it with the common container's XML
        /// serializer provider.
        /// </summary>
        private IXmlSubsetSerializerProvider CreateXmlSubsetSerializerProvider()
        {
            return new XmlSubsetSerializerProvider(new SubsetTypeManager(), this.StartupContainer.CommonContainer.XmlSerializerProvider());
        }
    }
}

using System.Linq;

namespace Renvilia.Containers.Watchdog {
	public sealed partial class WatchdogContainer : global::Enterprise.Common.LiteContainer.LiteContainerBase {
		#region ^ WCF ^

		private global::Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher creatingWcfServicesPublisher() { return this.CreateInternalServicePublisher(
			new global::Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<global::Enterprise.Common.Logging.ILogger>(WatchdogLoggingContainer.Logger())
			},
			global::Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorFullControl
		); }

		private global::Common.Ksn.KsnStateChangeNotifier creatingKsnStateChangeNotifier() { return new global::Common.Ksn.KsnStateChangeNotifier(
			CommonContainer.ResourceProvider(),
			WatchdogLoggingContainer.AsyncEmailSender(),
			this.WatchdogLoggingContainer.CreateComponentLogger<global::Common.Logging.KsnStateChangedEvent>("Kernel"),
			CommonContainer.CurrentTimeProvider(),
			_ksnStateChangeMessagesCooldownInterval(),
			ConfigurationContainer.ConfigManager()
		); }

		private global::Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher creatingServicesPublisherForUi() { return this.CreateInternalServicePublisher(
			new global::Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<global::Enterprise.Configuration.Transport.ISettingsService>(ConfigurationContainer.InternalSettingsTransport()),
				this.CreatePublishedService<global::Renvilia.Containers.Licensing.IServerInProfileWritableSettingsService>(ConfigurationContainer.InternalServerInProfileWritableSettingsTransport()),
				this.CreatePublishedService<global::Enterprise.Common.Ksn.IProcessCrashStatisticsSender>(KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender()),
				this.CreatePublishedService<global::Enterprise.Common.Ksn.IKsnStateChangeNotifier>(_ksnStateChangeNotifier())
			},
			global::Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorOrCustomGroupFullControl
		); }

		private global::Enterprise.Logging.ComponentLogger<global::Enterprise.Common.ServiceInfrastructure.RoleBasedAuthorizationManagerLoggingEvents> creatingRoleBasedAuthorizationManagerLogger() { return new global::Enterprise.Logging.ComponentLogger<global::Enterprise.Common.ServiceInfrastructure.RoleBasedAuthorizationManagerLoggingEvents>(
			WatchdogLoggingContainer.Logger(),
			this.EventRegistry(),
			"Kernel"
		); }

		private global::Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher creatingServicesPublisherForServices() { return new global::Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher(
			this.OptionalServices.Select(service => service()),
			new global::Common.WatchdogPipelineEndpointDescriber(
				global::Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorFullControl
			),
			null,
			null,
			global::Enterprise.Common.Logging.EventSeverity.Resources
		); }

		private global::Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher creatingServicesPublisherForProfile() { return this.CreateExternalServicePublisher(
			new global::Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<global::BackupServices.ClientFacade.IServerBackupPresentation>(WatchdogBackupContainer.ServerBackupPresentation()),
				this.CreatePublishedService<global::BackupServices.ClientFacade.IProfileBackupPresentation>(WatchdogBackupContainer.ProfileBackupPresentation()),
				this.CreatePublishedService<global::BackupServices.ClientFacade.IBackupObjectSender>(WatchdogBackupContainer.BackupObjectSender()),
				this.CreatePublishedService<global::Enterprise.Common.Licensing.ILicensingStatusProvider>(_readOnlyBaseLicensingProviderForUi())
			},
			global::Common.ActiveDirectoryConfigurationStorage.UserRole.NetworkOperator,
			global::Common.ActiveDirectoryConfigurationStorage.UserRole.DomainAdmins,
			global::Common.ActiveDirectoryConfigurationStorage.UserRole.EnterpriseAdmins
		); }

		#endregion

		#region ^ Statistics ^

		private global::Statistics.Reports.IReportAreaDescriptorProvider creatingReportAreaDescriptorProvider() { return new global::Statistics.Reports.ReportAreaDescriptorProvider(
			new global::Statistics.Reports.ReportAreaDescriptorParameters(
				CommonContainer.ResourceProvider(),
				ConfigurationContainer.ConfigManager()
			)
		); }

		#endregion

		private global::ClusterAwareness.Interfaces.IExchangeClusterStatusProvider creatingExchangeClusterStatusProvider() { return new global::ClusterAwareness.ExchangeClusterStatusProvider(
			ConfigurationContainer.DagClusterWatcher(),
			ServerFqdn()
		); }

		#region ^ ActiveDirectory ^

		private global::Enterprise.Common.ActiveDirectory.IGroupMembersProvider creatingActiveDirectoryGroupMembersProvider() { return new global::Enterprise.Common.ActiveDirectory.ActiveDirectoryGroupMembersProvider(
			ConfigurationContainer.ActiveDirectoryGroupMembersDataProvider()
		); }

		#endregion

	}
}

using System.Linq;

namespace Renvilia.Containers.Watchdog {
	public sealed partial class WatchdogContainer : Enterprise.Common.LiteContainer.LiteContainerBase {
		#region ^ WCF ^

		/// <summary>
		/// Only the logger is published on this pipe, and the pipe gives full control to
		/// administrators only.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher CreateWcfServicesPublisher() { return this.CreateInternalServicePublisher(
			new Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<Enterprise.Common.Logging.ILogger>(WatchdogLoggingContainer.Logger())
			},
			Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorFullControl
		); }

		/// <summary>
		/// The notifier logs under the "Kernel" component and reaches the UI pipe through
		/// _ksnStateChangeNotifier.
		/// </summary>
		private Common.Ksn.KsnStateChangeNotifier CreateKsnStateChangeNotifier() { return new Common.Ksn.KsnStateChangeNotifier(
			CommonContainer.ResourceProvider(),
			WatchdogLoggingContainer.AsyncEmailSender(),
			this.WatchdogLoggingContainer.CreateComponentLogger<Common.Logging.KsnStateChangedEvent>("Kernel"),
			CommonContainer.CurrentTimeProvider(),
			_ksnStateChangeMessagesCooldownInterval(),
			ConfigurationContainer.ConfigManager()
		); }

		/// <summary>
		/// This pipe admits administrators or the custom group, which is wider than the logger
		/// pipe. Any service added to this array becomes reachable by that group.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher CreateServicesPublisherForUi() { return this.CreateInternalServicePublisher(
			new Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<Enterprise.Configuration.Transport.ISettingsService>(ConfigurationContainer.InternalSettingsTransport()),
				this.CreatePublishedService<Renvilia.Containers.Licensing.IServerInProfileWritableSettingsService>(ConfigurationContainer.InternalServerInProfileWritableSettingsTransport()),
				this.CreatePublishedService<Enterprise.Common.Ksn.IProcessCrashStatisticsSender>(KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender()),
				this.CreatePublishedService<Enterprise.Common.Ksn.IKsnStateChangeNotifier>(_ksnStateChangeNotifier())
			},
			Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorOrCustomGroupFullControl
		); }

		private Enterprise.Logging.ComponentLogger<Enterprise.Common.ServiceInfrastructure.RoleBasedAuthorizationManagerLoggingEvents> CreateRoleBasedAuthorizationManagerLogger() { return new Enterprise.Logging.ComponentLogger<Enterprise.Common.ServiceInfrastructure.RoleBasedAuthorizationManagerLoggingEvents>(
			WatchdogLoggingContainer.Logger(),
			this.EventRegistry(),
			"Kernel"
		); }

		/// <summary>
		/// Select is deferred, so each OptionalServices factory runs only when the publisher
		/// enumerates the sequence, and runs again on every later enumeration.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher CreateServicesPublisherForServices() { return new Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher(
			this.OptionalServices.Select(service => service()),
			new Common.WatchdogPipelineEndpointDescriber(
				Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AdministratorFullControl
			),
			null,
			null,
			Enterprise.Common.Logging.EventSeverity.Resources
		); }

		/// <summary>
		/// This publisher is external and limited to the three listed roles. A service added to the
		/// array is open to all of them.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher CreateServicesPublisherForProfile() { return this.CreateExternalServicePublisher(
			new Enterprise.Common.ServiceInfrastructure.PublishedService[] {
				this.CreatePublishedService<BackupServices.ClientFacade.IServerBackupPresentation>(WatchdogBackupContainer.ServerBackupPresentation()),
				this.CreatePublishedService<BackupServices.ClientFacade.IProfileBackupPresentation>(WatchdogBackupContainer.ProfileBackupPresentation()),
				this.CreatePublishedService<BackupServices.ClientFacade.IBackupObjectSender>(WatchdogBackupContainer.BackupObjectSender()),
				this.CreatePublishedService<Enterprise.Common.Licensing.ILicensingStatusProvider>(_readOnlyBaseLicensingProviderForUi())
			},
			Common.ActiveDirectoryConfigurationStorage.UserRole.NetworkOperator,
			Common.ActiveDirectoryConfigurationStorage.UserRole.DomainAdmins,
			Common.ActiveDirectoryConfigurationStorage.UserRole.EnterpriseAdmins
		); }

		#endregion

		#region ^ Statistics ^

		private Statistics.Reports.IReportAreaDescriptorProvider CreateReportAreaDescriptorProvider() { return new Statistics.Reports.ReportAreaDescriptorProvider(
			new Statistics.Reports.ReportAreaDescriptorParameters(
				CommonContainer.ResourceProvider(),
				ConfigurationContainer.ConfigManager()
			)
		); }

		#endregion

		private ClusterAwareness.Interfaces.IExchangeClusterStatusProvider CreateExchangeClusterStatusProvider() { return new ClusterAwareness.ExchangeClusterStatusProvider(
			ConfigurationContainer.DagClusterWatcher(),
			ServerFqdn()
		); }

		#region ^ ActiveDirectory ^

		private Enterprise.Common.ActiveDirectory.IGroupMembersProvider CreateActiveDirectoryGroupMembersProvider() { return new Enterprise.Common.ActiveDirectory.ActiveDirectoryGroupMembersProvider(
			ConfigurationContainer.ActiveDirectoryGroupMembersDataProvider()
		); }

		#endregion

	}
}

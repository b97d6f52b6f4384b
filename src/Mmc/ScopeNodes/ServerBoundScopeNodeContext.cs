/*
 * Bundles, for one named server, the delegates that supply its configuration manager, update
 * events, remote task managers, backup presentation, result-pane navigation and big-list subset
 * modifiers. Scope nodes bound to that server call these delegates to get each service when they
 * need it. Apart from the context name, the object only stores what it is given and passes it back
 * out.
 */
using System;
using Common.Configuration.BigListStorage;
using Common.Scheduling;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Scheduling.Remote;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
	public sealed class ServerBoundScopeNodeContext : IConfigurableBoundScopeNodeContext, IScopeNodeContext
	{
		/// <summary>
		/// Each delegate is stored without being invoked, so no service is created here. The
		/// parameter order differs from the assignment order, but each parameter still goes to the
		/// property of the same name.
		/// </summary>
		public ServerBoundScopeNodeContext(string serverName, Func<IConfigurationManager> configurationManager,
			Func<ISubsetUpdatesEventSource> subsetUpdatesEventSource,
			Func<IExchangeWebServiceSettingsTester> exchangeWebServiceSettingsTester,
			Func<IRemoteTaskManager> remoteTaskManager,
			Func<IAntivirusBackgroundScanningRemoteTaskManager> mailboxBackgroundScanningRemoteTaskManager,
			Func<IAntivirusOnDemandScanningRemoteTaskManager> mailboxOnDemandScanningRemoteTaskManager,
			Func<IBackupPresentationProvider> backupPresentationProvider,
			Func<IResultPaneNavigationManagerFactory> resultPaneNavigationManagerFactory,
			Func<IClientSideBigListSubsetModifierFactory> bigListSubsetModifierFactory)
		{
			// For example, server "X" yields "Server.X". A null serverName gives just "Server."
			// because C# string concatenation treats null as empty.
			ContextName = "Server." + serverName;
			ConfigurationManager = configurationManager;
			SubsetUpdatesEventSource = subsetUpdatesEventSource;
			ExchangeWebServiceSettingsTester = exchangeWebServiceSettingsTester;
			RemoteTaskManager = remoteTaskManager;
			MailboxBackgroundScanningRemoteTaskManager = mailboxBackgroundScanningRemoteTaskManager;
			BackupPresentationProvider = backupPresentationProvider;
			ResultPaneNavigationManagerFactory = resultPaneNavigationManagerFactory;
			BigListSubsetModifierFactory = bigListSubsetModifierFactory;
			MailboxOnDemandScanningRemoteTaskManager = mailboxOnDemandScanningRemoteTaskManager;
		}

		public Func<IClientSideBigListSubsetModifierFactory> BigListSubsetModifierFactory { get; }
		/// <summary>
		/// This is the only value the class computes. Every other property returns the delegate
		/// that was passed in.
		/// </summary>
		public string ContextName { get; }
		public Func<IConfigurationManager> ConfigurationManager { get; }
		public Func<ISubsetUpdatesEventSource> SubsetUpdatesEventSource { get; }
		public Func<IResultPaneNavigationManagerFactory> ResultPaneNavigationManagerFactory { get; }
		public Func<IExchangeWebServiceSettingsTester> ExchangeWebServiceSettingsTester { get; }
		public Func<IRemoteTaskManager> RemoteTaskManager { get; }
		public Func<IAntivirusBackgroundScanningRemoteTaskManager> MailboxBackgroundScanningRemoteTaskManager { get; }
		public Func<IAntivirusOnDemandScanningRemoteTaskManager> MailboxOnDemandScanningRemoteTaskManager { get; }
		public Func<IBackupPresentationProvider> BackupPresentationProvider { get; }
	}
}

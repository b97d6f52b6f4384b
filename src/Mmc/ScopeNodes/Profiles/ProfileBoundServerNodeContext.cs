/*
 * Context for one profile's server node. On top of the base configuration access, it registers a
 * backup presentation provider and an Exchange storages notifier with the container as singletons.
 * It also hands the notifier to the eager initializer and names the context after the profile's
 * display name. Its remote task manager and web service tester properties return private classes
 * whose methods do nothing and report default(TaskState).
 */
using System;
using Common.Configuration;
using Common.Configuration.BigListStorage;
using Common.Scheduling;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Scheduling.Remote;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public sealed class ProfileBoundServerNodeContext : ProfileBoundScopeNodeContextBase, IConfigurableBoundScopeNodeContext
	{
		private readonly Func<ExchangeStoragesSubsetUpdateNotifier> _exchangeStoragesSubsetUpdateNotifier;

		public ProfileBoundServerNodeContext(ILiteContainer container, MmcConsoleContainer consoleContainer, IEagerObjectsInitializer eagerObjectsInitializer, IServerProfileStatusProvider profileStatusProvider, Func<IResultPaneNavigationManagerFactory> resultPaneNavigationManagerFactory)
			: base(container, consoleContainer, profileStatusProvider)
		{
			// The display name is read once, here. For example, a display name of "Main" gives
			// "Profile.Main".
			ContextName = "Profile." + profileStatusProvider.GetServerProfileStatus().ProfileDisplayName;
			// The constructor arguments sit inside the lambda, so ConfigurationManager() and
			// GetServerProfileStatus() run only when the container calls it, not at this point.
			ProfileBackupPresentationProvider = container.RegisterSingleton(() => new ProfileBackupPresentationProvider(consoleContainer.RemoteProviderFactory(),
				consoleContainer.CommonContainer.ResourceProvider(), ConfigurationManager(), consoleContainer.LocalStorage(),
				consoleContainer.SubsetTypeManager(), profileStatusProvider.GetServerProfileStatus().ProfileName, consoleContainer.HelpExecuter(),
				consoleContainer.DialogPresenter()));
	
			ResultPaneNavigationManagerFactory = resultPaneNavigationManagerFactory;
			// Both constructor arguments are the same SubsetUpdatingNotifier, taken from the
			// universal container.
			_exchangeStoragesSubsetUpdateNotifier = container.RegisterSingleton(() =>
				new ExchangeStoragesSubsetUpdateNotifier(UniversalConfigurationContainer.SubsetUpdatingNotifier(),
					UniversalConfigurationContainer.SubsetUpdatingNotifier()));
			// Passing a lambda lets the initializer resolve the notifier singleton itself, instead
			// of this constructor doing so.
			eagerObjectsInitializer.Add(() => _exchangeStoragesSubsetUpdateNotifier());
			// Each call wraps the universal container's current big-list modifier factory in a new
			// adapter.
			BigListSubsetModifierFactory = () => new ServiceSideToClientSideBigListSubsetModifierFactoryAdapter(UniversalConfigurationContainer.BigListSubsetModifierFactory());
		}
		
		public Func<ProfileBackupPresentationProvider> ProfileBackupPresentationProvider { get; }
		public Func<IClientSideBigListSubsetModifierFactory> BigListSubsetModifierFactory { get; }
		public Func<IResultPaneNavigationManagerFactory> ResultPaneNavigationManagerFactory { get; }
		public string ContextName { get; }

		/// <summary>
		/// Each get returns a new delegate, and each call of that delegate creates a new tester
		/// whose TrySendTestEmail ignores all its arguments.
		/// </summary>
		public Func<IExchangeWebServiceSettingsTester> ExchangeWebServiceSettingsTester
		{
			get
			{
				return () =>
				{
					return new ExchangeWebServiceSettingsTesterStub();
				};
			}
		}

		/// <summary>
		/// Each call creates a new manager: RunTask and AbortTask do nothing, and GetTaskState
		/// returns default(TaskState) for any id.
		/// </summary>
		public Func<IRemoteTaskManager> RemoteTaskManager
		{
			get
			{
				return () =>
				{
					return new RemoteTaskManagerStub();
				};
			}
		}

		/// <summary>
		/// The background-scanning manager gets the same treatment: Run and Abort do nothing, and
		/// GetState returns default(TaskState).
		/// </summary>
		public Func<IAntivirusBackgroundScanningRemoteTaskManager> MailboxBackgroundScanningRemoteTaskManager
		{
			get
			{
				return () =>
				{
					return new MailboxBackgroundScanningRemoteTaskManagerStub();
				};
			}
		}

		/// <summary>
		/// The on-demand scanning manager also gets a new object per call, with the same empty Run
		/// and Abort.
		/// </summary>
		public Func<IAntivirusOnDemandScanningRemoteTaskManager> MailboxOnDemandScanningRemoteTaskManager
		{
			get
			{
				return () =>
				{
					return new MailboxOnDemandScanningRemoteTaskManagerStub();
				};
			}
		}

		/// <summary>
		/// Forwards to ProfileBackupPresentationProvider, so both properties resolve the same
		/// singleton registration.
		/// </summary>
		public Func<IBackupPresentationProvider> BackupPresentationProvider
		{
			get
			{
				return () =>
				{
					return ProfileBackupPresentationProvider();
				};
			}
		}

		private class ExchangeWebServiceSettingsTesterStub : IExchangeWebServiceSettingsTester
		{
			public void TrySendTestEmail(string webServiceAddress, string login, string password, string recipient)
			{
			}
		}

		private class RemoteTaskManagerStub : IRemoteTaskManager
		{
			public void RunTask(string taskId)
			{
			}

			public void AbortTask(string taskId)
			{
			}

			public TaskState GetTaskState(string taskId)
			{
				return default(TaskState);
			}
		}

		private class MailboxBackgroundScanningRemoteTaskManagerStub : IAntivirusBackgroundScanningRemoteTaskManager
		{
			public void Run()
			{
			}

			public void Abort()
			{
			}

			public TaskState GetState()
			{
				return default(TaskState);
			}
		}

		private class MailboxOnDemandScanningRemoteTaskManagerStub : IAntivirusOnDemandScanningRemoteTaskManager
		{
			public void Run()
			{
			}

			public void Abort()
			{
			}

			public TaskState GetState()
			{
				return default(TaskState);
			}
		}
	}
}

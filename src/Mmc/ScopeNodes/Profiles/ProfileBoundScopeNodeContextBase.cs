/*
 * Shared base for scope node contexts. It builds one UniversalConfigurationContainer from the
 * given containers and status provider, and exposes that container's configuration manager and
 * subset notifier as delegates.
 */
using System;
using Common.Configuration;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public abstract class ProfileBoundScopeNodeContextBase : IScopeNodeContext
	{
		protected readonly UniversalConfigurationContainer UniversalConfigurationContainer;
		
		protected ProfileBoundScopeNodeContextBase(ILiteContainer container, CommonConsoleContainer consoleContainer, IServerProfileStatusProvider profileStatusProvider)
		{
			UniversalConfigurationContainer = new UniversalConfigurationContainer(container, consoleContainer, profileStatusProvider,
				() => new SubsetUpdatingNotifier());
			// These delegates call into the container each time they run, so nothing is resolved
			// while the constructor runs.
			ConfigurationManager = () => UniversalConfigurationContainer.ConfigurationManager();
			SubsetUpdatesEventSource = () => UniversalConfigurationContainer.SubsetUpdatingNotifier();
		}
		
		public Func<IConfigurationManager> ConfigurationManager { get; private set; }
		public Func<ISubsetUpdatesEventSource> SubsetUpdatesEventSource { get; private set; }
	}
}

/*
 * Bundles the services RenviliaServerConnectionManager needs into one constructor argument.
 * RootScopeNode builds it, and the manager reads its members when it is constructed and whenever
 * it loads, saves or reports servers. Each property is set only in the constructor, and no
 * argument is checked for null.
 */
using System;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Enterprise.Ui.Mmc.InputServices;

using Microsoft.ManagementConsole;

namespace Renvilia.Containers.Mmc.ScopeNodes.Root
{
	public sealed class RenviliaServerConnectionManagerParameters
	{
		public RenviliaServerConnectionManagerParameters(IUserNotifier userNotifier, IResourceProvider resourceProvider,
			Func<string, ScopeNode> createServerScopeNode, IConfirmationRequester removeServerConfirmationRequester,
			IServerNameAcquirer serverNameAcquirer, ScopeNode rootNode, IConfigurationManager configurationManager)
		{
			UserNotifier = userNotifier;
			ResourceProvider = resourceProvider;
			CreateServerScopeNode = createServerScopeNode;
			RemoveServerConfirmationRequester = removeServerConfirmationRequester;
			ServerNameAcquirer = serverNameAcquirer;
			RootNode = rootNode;
			ConfigurationManager = configurationManager;
		}

		/// <summary>
		/// Given a server name, returns the scope node to show for that server; the manager's
		/// CreateServerScopeNode override passes straight through to it.
		/// </summary>
		public Func<string, ScopeNode> CreateServerScopeNode { get; private set; }

		public IUserNotifier UserNotifier { get; private set; }

		public IResourceProvider ResourceProvider { get; private set; }

		/// <summary>
		/// Holds the stored server list: the manager loads the root pane subset from it and
		/// modifies that subset after each add or remove that happens outside a load.
		/// </summary>
		public IConfigurationManager ConfigurationManager { get; private set; }

		public ScopeNode RootNode { get; private set; }

		public IServerNameAcquirer ServerNameAcquirer { get; private set; }

		public IConfirmationRequester RemoveServerConfirmationRequester { get; private set; }
	}
}

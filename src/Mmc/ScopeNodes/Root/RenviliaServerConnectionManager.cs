/*
 * Keeps the console's server nodes and the stored server list in step. LoadServers reads the saved
 * names from the configuration's root pane subset and connects each name not already shown under
 * the root node. The connection added and removed callbacks write the name into or out of that
 * same saved list. The _loading flag links the two: while it is set, ModifyServers does not write,
 * so any add or remove callback raised during a load leaves the saved list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Subsets;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Microsoft.ManagementConsole;

using Renvilia.Containers.Mmc.ScopeNodes.Server;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Renvilia.Containers.Mmc.ScopeNodes.Root
{
	public sealed class RenviliaServerConnectionManager : ServerConnectionManager
	{
		private bool _loading;
		private readonly RenviliaServerConnectionManagerParameters _parameters;

		public RenviliaServerConnectionManager(RenviliaServerConnectionManagerParameters parameters)
            : base(parameters.ResourceProvider)
		{
			_parameters = parameters;
			RootNode = parameters.RootNode;
			ServerNameAcquirer = parameters.ServerNameAcquirer;
			RemoveServerConfirmationRequester = parameters.RemoveServerConfirmationRequester;
		}

		public override IEnumerable<string> ConnectedServers
		{
			// Lists only the names of the root node's ServerScopeNode children, so other children
			// such as the profile list are left out. The query is lazy, so each enumeration reads
			// the children as they are at that moment.
			get { return RootNode.Children.OfType<ServerScopeNode>().Select(GetServerName); }
		}

		public void LoadServers()
		{
			var subsets = _parameters.ConfigurationManager.Load<IRootPaneSubset>();

			_loading = true;
			try
			{
				// The Where runs lazily as the loop advances, so each stored name is checked
				// against the children as they stand after the previous AddConnection.
				foreach (var server in subsets.Servers.Where(server => !ConnectedServers.Contains(server)))
				{
					AddConnection(server);
				}
			}
			finally
			{
				// Cleared in finally so that a failing connection does not leave the flag set,
				// which would make ModifyServers skip every later configuration write.
				_loading = false;
			}
		}

		protected override ScopeNode CreateServerScopeNode(string serverName)
		{
			return _parameters.CreateServerScopeNode(serverName);
		}

		protected override void OnConnectionAdded(string serverName)
		{
			base.OnConnectionAdded(serverName);

			ModifyServers(rootPaneSubset => rootPaneSubset.Servers.Add(serverName));
		}

		protected override void OnConnectionRemoved(string serverName)
		{
			base.OnConnectionRemoved(serverName);

			ModifyServers(rootPaneSubset => rootPaneSubset.Servers.Remove(serverName));
		}

		protected override void OnDuplicateConnectionCreating(string serverName)
		{
			base.OnDuplicateConnectionCreating(serverName);

			_parameters.UserNotifier.Inform(_parameters.ResourceProvider.GetString_RootPane_DuplicateConnectionFound(serverName));
		}

		private void ModifyServers(Action<IRootPaneSubset> modify)
		{
			if (_loading)
			{
				return;
			}

			_parameters.ConfigurationManager.Modify(modify);
		}
	}
}

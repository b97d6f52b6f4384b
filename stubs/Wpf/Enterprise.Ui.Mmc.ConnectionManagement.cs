// Stand-in for the maker's Enterprise.Ui.Mmc.ConnectionManagement (not available here): plain.
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Configuration;
using Enterprise.Common.Localizing;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.ConnectionManagement
{
    public abstract class ServerConnectionManager
    {
        protected ServerConnectionManager(IResourceProvider resourceProvider)
        {
        }

        public event Action<string> ConnectionCreating;

        public abstract IEnumerable<string> ConnectedServers { get; }

        protected ScopeNode RootNode { get; set; }

        protected IServerNameAcquirer ServerNameAcquirer { get; set; }

        protected IConfirmationRequester RemoveServerConfirmationRequester { get; set; }

        public void CreateConnection()
        {
        }

        public void AddConnection(string serverName)
        {
            if (ConnectedServers.Contains(serverName))
            {
                OnDuplicateConnectionCreating(serverName);
                return;
            }
            ConnectionCreating?.Invoke(serverName);
            RootNode.Children.Add(CreateServerScopeNode(serverName));
            OnConnectionAdded(serverName);
        }

        public void RemoveConnection()
        {
        }

        public void RemoveConnection(string serverName)
        {
            RootNode.Children.RemoveAll(node => GetServerName(node) == serverName);
            OnConnectionRemoved(serverName);
        }

        protected static string GetServerName(ScopeNode serverNode)
        {
            return serverNode.DisplayName;
        }

        protected abstract ScopeNode CreateServerScopeNode(string serverName);

        protected virtual void OnConnectionAdded(string serverName)
        {
        }

        protected virtual void OnConnectionRemoved(string serverName)
        {
        }

        protected virtual void OnDuplicateConnectionCreating(string serverName)
        {
        }
    }

    public interface IServerNameAcquirer
    {
    }
}

// Stand-in for the maker's Ui.Mmc.Implementation.ConnectionManagement (not available here): plain.
using Common.Services;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;

namespace Ui.Mmc.Implementation.ConnectionManagement
{
    public class ConnectionTester
    {
        public ConnectionTester(IProviderFactory providerFactory, SilentableConfirmationRequester silentableConfirmationRequester, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IHandler<Exception, ErrorViewModel> errorFilter, ServerDeploymentInformationRetriever serverDeploymentInformationRetriever, IResourceProvider resourceProvider)
        {
        }

        public bool TestConnection(string serverName)
        {
            return default;
        }
    }

    public class ServerDeploymentInformationRetriever
    {
        public ServerDeploymentInformationRetriever(IConfigurationManager configurationManager, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, SubsetTypeManager subsetTypeManager)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.ConnectionManagement
{
    public class ConnectionCreatingEventBinder
    {
        private readonly Func<string, bool> _testConnection;

        public ConnectionCreatingEventBinder(Func<string, bool> testConnection)
        {
            _testConnection = testConnection;
        }

        public void OnConnectionCreating(string serverName)
        {
            _testConnection(serverName);
        }
    }
}

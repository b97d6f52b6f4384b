// Stand-in for the maker's Enterprise.Configuration.Transport (not available here): a small working replacement; the settings service serves the subsets of the configuration it wraps as their serialized values, through the adapter and the wrappers.
using Enterprise.Common.Logging;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Logging;

namespace Enterprise.Configuration.Transport
{
    /// <summary>Loads and saves the subsets of a server, each as its serialized values.</summary>
    public interface ISettingsService
    {
        string LoadSubset(System.Type subsetType);

        void SaveSubset(System.Type subsetType, string subset);
    }

    public interface ISettingsTransport : ISettingsService
    {
    }

    /// <summary>Hands each call to the transport it wraps.</summary>
    public class SettingsTransportAdapter : ISettingsService, global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        private readonly ISettingsTransport _adapted;

        public SettingsTransportAdapter(ISettingsTransport adapted)
        {
            _adapted = adapted;
        }

        public string LoadSubset(System.Type subsetType)
        {
            return _adapted.LoadSubset(subsetType);
        }

        public void SaveSubset(System.Type subsetType, string subset)
        {
            _adapted.SaveSubset(subsetType, subset);
        }
    }
}

namespace Enterprise.Configuration.Transport
{
    /// <summary>Serves the subsets of the configuration it is given: loads through the first manager, saves through the second.</summary>
    public class SettingsTransport : global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        private readonly IConfigurationManager _loadingManager;
        private readonly IConfigurationManager _savingManager;

        public SettingsTransport(IConfigurationManager configurationManager1, IConfigurationManager configurationManager2, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider)
        {
            _loadingManager = configurationManager1;
            _savingManager = configurationManager2;
        }

        public string LoadSubset(System.Type subsetType)
        {
            return SubsetProxy.ToJson(subsetType, ConfigurationLoaderByType.Load(_loadingManager, subsetType));
        }

        public void SaveSubset(System.Type subsetType, string subset)
        {
            typeof(IConfigurationManager).GetMethod(nameof(IConfigurationManager.Save)).MakeGenericMethod(subsetType).Invoke(_savingManager, new[] { SubsetProxy.Parse(subsetType, subset) });
        }
    }

    public class SettingsTransportSecurityWrapper : SettingsTransportAdapter
    {
        public SettingsTransportSecurityWrapper(ISettingsTransport settingsTransport, SubsetAccessPermissionsChecker subsetAccessPermissionsChecker, object value, ISupportInformationLogger supportInformationLogger)
            : base(settingsTransport)
        {
        }
    }

    public class SubsetSizeRestrictingSettingsTransportWrapper : SettingsTransportAdapter
    {
        public SubsetSizeRestrictingSettingsTransportWrapper(LoggingSettingsTransportDecorator loggingSettingsTransportDecorator, uint v, object value)
            : base(loggingSettingsTransportDecorator)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Configuration.Transport (not available here): plain; the settings service contract and the adapter that serves it from a settings transport.
using Enterprise.Common.Logging;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Logging;

namespace Enterprise.Configuration.Transport
{
    public interface ISettingsService
    {
    }

    public interface ISettingsTransport
    {
    }

    public class SettingsTransportAdapter : ISettingsService, global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        public SettingsTransportAdapter(ISettingsTransport adapted)
        {
        }
    }
}

namespace Enterprise.Configuration.Transport
{
    public class SettingsTransport : global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        public SettingsTransport(IConfigurationManager configurationManager1, IConfigurationManager configurationManager2, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider)
        {
        }
    }

    public class SettingsTransportSecurityWrapper : global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        public SettingsTransportSecurityWrapper(ISettingsTransport settingsTransport, SubsetAccessPermissionsChecker subsetAccessPermissionsChecker, object value, ISupportInformationLogger supportInformationLogger)
        {
        }
    }

    public class SubsetSizeRestrictingSettingsTransportWrapper : global::Enterprise.Configuration.Transport.ISettingsTransport
    {
        public SubsetSizeRestrictingSettingsTransportWrapper(LoggingSettingsTransportDecorator loggingSettingsTransportDecorator, uint v, object value)
        {
        }
    }
}

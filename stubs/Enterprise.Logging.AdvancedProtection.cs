// Stand-in for the maker's Enterprise.Logging.AdvancedProtection (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Logging.CsvFileLogger;
using Enterprise.Notifications.Transformation;
using InterceptorContext;

namespace Enterprise.Logging.AdvancedProtection
{
    public class AdvancedProtectionCsvLogEntry
    {
    }

    public class AdvancedProtectionLoggingFacility
    {
        public AdvancedProtectionLoggingFacility(ICsvDataLogger<AdvancedProtectionCsvLogEntry> csvDataLogger, AdvancedProtectionEventFactory advancedProtectionEventFactory, object value)
        {
        }
    }

    public class AntispamLogLevelProvider
    {
        public AntispamLogLevelProvider(IConfigurationManager configurationManager)
        {
        }
    }

    public class AntispamMessageProcessedEventLogNotifier
    {
        public AntispamMessageProcessedEventLogNotifier(IEventLogLogger eventLogLogger, ITemplateTransformer templateTransformer, string v1, object v2, IResourceProvider resourceProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
        public object AntispamNotificationSubset { get; set; }
        public object AntispamUpdateStatusSubset { get; set; }
    }

    public class AntivirusProtectionStateChangeLoggingFacility
    {
        public AntivirusProtectionStateChangeLoggingFacility(ICsvDataLogger<AdvancedProtectionCsvLogEntry> csvDataLogger, AdvancedProtectionEventFactory advancedProtectionEventFactory)
        {
        }
    }

    public interface ILogWriter
    {
    }

    public class OutboundMailDetectsLogWriter
    {
        public OutboundMailDetectsLogWriter(global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider, string v1, bool v2)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace Enterprise.Logging.AdvancedProtection
{
    public class AdvancedProtectionEventFactory
    {
        public AdvancedProtectionEventFactory(FullMachineNameProvider fullMachineNameProvider, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class ProductStartStopAdvancedProtectionLogger
    {
        public ProductStartStopAdvancedProtectionLogger(AdvancedProtectionLoggingFacility advancedProtectionLoggingFacility)
        {
        }
    }

    public class ShutdownableAdvancedProtectionLogger : global::Enterprise.Logging.CsvFileLogger.ICsvDataLogger<Enterprise.Logging.AdvancedProtection.AdvancedProtectionCsvLogEntry>
    {
        public ShutdownableAdvancedProtectionLogger(object value, IConfigurationManager configurationManager)
        {
        }
    }
}

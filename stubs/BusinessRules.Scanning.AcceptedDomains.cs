// Stand-in for the maker's BusinessRules.Scanning.AcceptedDomains (not available here): plain.
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;

namespace BusinessRules.Scanning.AcceptedDomains
{
    public class AcceptedDomainsProvider : global::BusinessRules.Scanning.AcceptedDomains.IAcceptedDomainsProvider
    {
        public AcceptedDomainsProvider(IDirectoryEntryFactory directoryEntryFactory, IActiveDirectoryConfigurationPartitionResolver activeDirectoryConfigurationPartitionResolver, IDelayedJobExecuter delayedJobExecuter, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, TimeSpan timeSpan, IResourceProvider resourceProvider, bool v)
        {
        }
    }

    public class AntivirusScanningTaskEventsLogger : global::BusinessRules.Antivirus.ScanningTaskEventHandlers.IAntivirusScanningTaskEventsLogger
    {
        public AntivirusScanningTaskEventsLogger(IEventLogLogger eventLogLogger, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, IResourceProvider resourceProvider, AntivirusScanningTaskType backgroundScanning)
        {
        }
    }

    public interface IAcceptedDomainsProvider
    {
    }
}

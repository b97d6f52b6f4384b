// Stand-in for the maker's BusinessRules.Scanning.AcceptedDomains (not available here): plain.
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Renvilia.Ksc.Integration.Interfaces;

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
        public AntivirusScanningTaskEventsLogger(IEventLogLogger eventLogLogger, IRenviliaProductSpecificKscEventsNotifier renviliaProductSpecificKscEventsNotifier, IResourceProvider resourceProvider, AntivirusScanningTaskType backgroundScanning)
        {
        }
    }

    public interface IAcceptedDomainsProvider
    {
    }
}

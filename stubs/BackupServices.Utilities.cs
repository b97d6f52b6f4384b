// Stand-in for the maker's BackupServices.Utilities (not available here): plain.
using System;
using BackupServices.ClientFacade;
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using BusinessRules.Scanning.AcceptedDomains;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Logging;
using Enterprise.ObjectStore;

namespace BackupServices.Utilities
{
    public class BackupConfiguration
    {
        public object ConfigurationSubset { get; set; }
    }

    public class BackupFullnessReporter : global::Enterprise.Scheduling.ITask
    {
        public BackupFullnessReporter(IBackupPresentation backupPresentation, BackupConfiguration backupConfiguration, ComponentLogger<BackupStoreEvent> componentLogger, IResourceProvider resourceProvider, BackupStoreEvent reportedEvent, Func<string, string> getReportedMessage, uint lowestReportableFillPercentage, uint highestReportableFillPercentage, Guid guid)
        {
            ReportedEvent = reportedEvent;
            GetReportedMessage = getReportedMessage;
            LowestReportableFillPercentage = lowestReportableFillPercentage;
            HighestReportableFillPercentage = highestReportableFillPercentage;
        }

        public BackupStoreEvent ReportedEvent { get; }
        public Func<string, string> GetReportedMessage { get; }
        public uint LowestReportableFillPercentage { get; }
        public uint HighestReportableFillPercentage { get; }
    }

    public class BackuperParameters
    {
        public BackuperParameters(IExchangeServerEnvironment exchangeServerEnvironment, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IObjectStore objectStore, IQuarantineBackupFacade quarantineBackupFacade, TypedMetadataParser typedMetadataParser, ICurrentTimeProvider currentTimeProvider, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }
    }

    public interface IBackupObjectDeleter
    {
    }
}

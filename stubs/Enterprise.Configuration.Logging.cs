// Stand-in for the maker's Enterprise.Configuration.Logging (not available here): a small working replacement; the subsets version watcher rechecks its subsets on a schedule and on each save and hands each change to its product class; the audit logger writes a change's differences and author to the event log.

namespace Enterprise.Configuration.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Common.Threading;
    using Enterprise.Configuration.Persistence;
    using Enterprise.Configuration.SubsetTraits;
    using Enterprise.Configuration.UpdateNotifications;

    public enum ConfigurationEventType
    {
        TraceErrorDetected,
        FileAccessDenied,
        AnnounceAssertion,
        ConfigurationSubscriberConnectionLost,
        FailedToNotifyConsoles
    }

    public sealed class SubsetsVersionWatcherLogger
    {
        public SubsetsVersionWatcherLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, global::Enterprise.Configuration.Cryptography.ICryptographyCodecProvider cryptographyCodecProvider)
        {
        }
    }

    public sealed class SubsetsVersionWatcherParams
    {
        public SubsetsVersionWatcherParams(ISubsetUpdatesEventSource localSubsetUpdatingNotifier, ISubsetUpdatesEventSource remoteSubsetUpdatingNotifier,
            IDelayedJobExecuter delayedJobExecuter, SubsetsVersionWatcherLogger logger, IConfigurationManager configurationManager, TimeSpan recheckDelay)
        {
            LocalSubsetUpdatingNotifier = localSubsetUpdatingNotifier;
            RemoteSubsetUpdatingNotifier = remoteSubsetUpdatingNotifier;
            DelayedJobExecuter = delayedJobExecuter;
            ConfigurationManager = configurationManager;
            RecheckDelay = recheckDelay;
        }

        public ISubsetUpdatesEventSource LocalSubsetUpdatingNotifier { get; }
        public ISubsetUpdatesEventSource RemoteSubsetUpdatingNotifier { get; }
        public IDelayedJobExecuter DelayedJobExecuter { get; }
        public IConfigurationManager ConfigurationManager { get; }
        public TimeSpan RecheckDelay { get; }
    }

    public sealed class UpdatedSubset
    {
        public UpdatedSubset(Type subsetType, object oldSubsetValue, object actualSubsetValue)
        {
            SubsetType = subsetType;
            OldSubsetValue = oldSubsetValue;
            ActualSubsetValue = actualSubsetValue;
        }

        public Type SubsetType { get; }
        public object OldSubsetValue { get; }
        public object ActualSubsetValue { get; }
    }

    public abstract class SubsetsVersionWatcher
    {
        private readonly SubsetsVersionWatcherParams _parameters;
        private readonly Dictionary<Type, object> _subsets = new Dictionary<Type, object>();

        protected SubsetsVersionWatcher(SubsetsVersionWatcherParams parameters, IEnumerable<Type> subsetTypes)
        {
            _parameters = parameters;
            foreach (var subsetType in subsetTypes)
            {
                _subsets[subsetType] = Load(subsetType);
            }
            parameters.LocalSubsetUpdatingNotifier.SubsetUpdated += (subsetType, subset) => Recheck();
            parameters.RemoteSubsetUpdatingNotifier.SubsetUpdated += (subsetType, subset) => Recheck();
            parameters.DelayedJobExecuter.StartPeriodicJobNow(parameters.RecheckDelay, Recheck);
        }

        protected virtual void ProcessUpdatedSubset(UpdatedSubset updatedSubsetInformation)
        {
        }

        private void Recheck()
        {
            lock (_subsets)
            {
                foreach (var subsetType in _subsets.Keys.ToList())
                {
                    var oldSubset = _subsets[subsetType];
                    var subset = Load(subsetType);
                    if (SubsetProxy.ToJson(subsetType, subset) != SubsetProxy.ToJson(subsetType, oldSubset))
                    {
                        _subsets[subsetType] = subset;
                        ProcessUpdatedSubset(new UpdatedSubset(subsetType, oldSubset, subset));
                    }
                }
            }
        }

        private object Load(Type subsetType)
        {
            return ConfigurationLoaderByType.Load(_parameters.ConfigurationManager, subsetType);
        }
    }

    public enum EventLogId
    {
    }

    public sealed class EventLogParameters
    {
        public EventLogParameters(EventSeverity severity, string source, EventLogId eventId)
        {
            Severity = severity;
            Source = source;
            EventId = eventId;
        }

        public EventSeverity Severity { get; }
        public string Source { get; }
        public EventLogId EventId { get; }
    }

    public sealed class SubsetChangedLogger
    {
        private readonly IEventLogLogger _eventLog;
        private readonly EventLogParameters _parameters;
        private readonly IResourceProvider _resourceProvider;

        public SubsetChangedLogger(IEventLogLogger eventLog, EventLogParameters parameters, IResourceProvider resourceProvider, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> eventsNotifier)
        {
            _eventLog = eventLog;
            _parameters = parameters;
            _resourceProvider = resourceProvider;
        }

        public void LogSubsetChanged(string subsetName, string changedBy, IEnumerable<string> differences)
        {
            _eventLog.WriteEntry(_parameters.Source, _parameters.Severity, (int)_parameters.EventId,
                _resourceProvider.GetString("Configuration_SubsetChanged") + " " + subsetName + " by " + changedBy + ": " + string.Join("; ", differences));
        }
    }

    public sealed class SubsetNameExtractor
    {
        public SubsetNameExtractor(ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }

        public string GetName(Type subsetType)
        {
            return subsetType.Name;
        }
    }

    public sealed class SubsetChangesAuditLogger
    {
        private readonly ISubsetsDifferenceProvider _differenceProvider;
        private readonly SubsetChangedLogger _subsetChangedLogger;
        private readonly SubsetNameExtractor _subsetNameExtractor;

        public SubsetChangesAuditLogger(ISubsetsDifferenceProvider differenceProvider, ISupportInformationLogger supportInformationLogger,
            SubsetChangedLogger subsetChangedLogger, ISubsetTypeManager subsetTypeManager, SubsetNameExtractor subsetNameExtractor)
        {
            _differenceProvider = differenceProvider;
            _subsetChangedLogger = subsetChangedLogger;
            _subsetNameExtractor = subsetNameExtractor;
        }

        public void LogChanges(object subset, object oldSubset, string changedBy)
        {
            var subsetType = SubsetProxy.TypeOf(subset);
            _subsetChangedLogger.LogSubsetChanged(_subsetNameExtractor.GetName(subsetType), changedBy, _differenceProvider.GetDifferences(subsetType, oldSubset, subset));
        }
    }
}

namespace Enterprise.Configuration.Logging
{
    public class LoggingConfigurationManagerWrapper : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public LoggingConfigurationManagerWrapper(global::Enterprise.Configuration.IConfigurationManager providingNiceErrorsConfigurationManagerWrapper, object v, global::ExchangeWebServicesMailSender.IVerboseLogger mmcVerboseLogger)
            : base(providingNiceErrorsConfigurationManagerWrapper)
        {
        }
    }
}

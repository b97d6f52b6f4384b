// Stand-in for the maker's Enterprise.Configuration.UpdateNotifications (not available here): plain, but for the aggregated source of subset updates, which hands on the updates of every source it holds.
using System;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.Transport;

namespace Enterprise.Configuration.UpdateNotifications
{
    public interface ISubsetUpdatedEventRaiser
    {
        void Notify(Type subsetType, object subset);
    }

    /// <summary>Tells of each saved subset: its type and its new value.</summary>
    public interface ISubsetUpdatesEventSource
    {
        event Action<Type, object> SubsetUpdated;
    }

    public class TransportSubsetUpdatingNotifier : global::Enterprise.Configuration.Transport.SettingsTransportAdapter
    {
        public TransportSubsetUpdatingNotifier(SettingsTransport settingsTransport)
            : base(settingsTransport)
        {
        }
    }
}

namespace Enterprise.Configuration.UpdateNotifications
{
    public class AggregatedSubsetUpdatesEventSource : ISubsetUpdatesEventSource
    {
        private readonly ISubsetUpdatesEventSource[] _subsetUpdatesEventSources;

        public AggregatedSubsetUpdatesEventSource(ISubsetUpdatesEventSource[] subsetUpdatesEventSources)
        {
            _subsetUpdatesEventSources = subsetUpdatesEventSources;
        }

        public event Action<Type, object> SubsetUpdated
        {
            add { foreach (var source in _subsetUpdatesEventSources) source.SubsetUpdated += value; }
            remove { foreach (var source in _subsetUpdatesEventSources) source.SubsetUpdated -= value; }
        }
    }

    public class GlobalListSubsetUpdatedEventRiser
    {
        public GlobalListSubsetUpdatedEventRiser(ISubsetUpdatesEventSource subsetUpdatesEventSource, ISubsetUpdatedEventRaiser subsetUpdatedEventRaiser, ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }

    public class LoggerFolderRegistrySettingsUpdater
    {
        public LoggerFolderRegistrySettingsUpdater(ISubsetUpdatesEventSource subsetUpdatesEventSource, IConfigurationManager configurationManager1, IConfigurationManager configurationManager2)
        {
        }
    }

    public class NotSupportedCodec : global::Enterprise.Configuration.Cryptography.TransparentCodec
    {
    }
}

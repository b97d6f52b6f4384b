// Stand-in for the maker's Watchdog.Implementation.Configuration (not available here): plain, but for the caching configuration manager, which serves the watchdog's configuration and hands on each save.
using System;
using Enterprise.Common;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Watchdog.Implementation.Configuration
{
    /// <summary>Serves the configuration through the manager it creates, which tells it of each save; it tells the local notifier in turn.</summary>
    public class CachingConfigurationManager : global::Enterprise.Configuration.ConfigurationManagerDecorator, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser
    {
        private readonly ISubsetUpdatedEventRaiser _subsetUpdatingNotifier;

        public CachingConfigurationManager(Func<ISubsetUpdatedEventRaiser, IConfigurationManager> createConfigurationManager, ICurrentTimeProvider currentTimeProvider, TimeSpan cacheInvalidationInterval, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : this(new DeferredEventRaiser(), createConfigurationManager, subsetUpdatingNotifier)
        {
        }

        private CachingConfigurationManager(DeferredEventRaiser eventRaiser, Func<ISubsetUpdatedEventRaiser, IConfigurationManager> createConfigurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : base(() => createConfigurationManager(eventRaiser))
        {
            eventRaiser.Target = this;
            _subsetUpdatingNotifier = subsetUpdatingNotifier;
        }

        public IConfigurationManager NonCachingConfigManager
        {
            get { return Inner; }
        }

        public void Notify(Type subsetType, object subset)
        {
            _subsetUpdatingNotifier.Notify(subsetType, subset);
        }

        private sealed class DeferredEventRaiser : ISubsetUpdatedEventRaiser
        {
            public ISubsetUpdatedEventRaiser Target { get; set; }

            public void Notify(Type subsetType, object subset)
            {
                Target.Notify(subsetType, subset);
            }
        }
    }
}

// Stand-in for the maker's Watchdog.Implementation.Configuration (not available here): plain.
using System;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Watchdog.Implementation.Configuration
{
    public class CachingConfigurationManager : global::Enterprise.Configuration.IConfigurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser
    {
        public CachingConfigurationManager(Func<object, IConfigurationManager> value1, object value2, TimeSpan timeSpan, SubsetUpdatingNotifier subsetUpdatingNotifier)
        {
        }

        public object NonCachingConfigManager { get; set; }

        public T Load<T>(object context, bool useCache, bool throwIfMissing) where T : class
        {
            return default;
        }

        public T Load<T>() where T : class
        {
            return default;
        }

        public void Modify<T>(Action<T> modify) where T : class
        {
        }

        public void Notify(Type subsetType, object subset)
        {
        }

        public void Save<T>(T subset) where T : class
        {
        }
    }
}

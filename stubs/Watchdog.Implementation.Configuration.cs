// Stand-in for the maker's Watchdog.Implementation.Configuration (not available here): plain.
using System;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Watchdog.Implementation.Configuration
{
    public class CachingConfigurationManager
    {
        public CachingConfigurationManager(Func<object, IConfigurationManager> value1, object value2, TimeSpan timeSpan, SubsetUpdatingNotifier subsetUpdatingNotifier)
        {
        }

        public object NonCachingConfigManager { get; set; }
    }
}

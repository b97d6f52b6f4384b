/*
 * Exposes one delegate that yields the subset storage holding Exchange storage settings.
 */
using System;

using Enterprise.Configuration.Storage;

namespace Renvilia.Containers.Watchdog.ExchangeStorages
{
    public interface IExchangeStoragesSettingsContainer
    {
        Func<ISubsetStorage> ExchangeStoragesSettingsStorage { get; }
    }
}

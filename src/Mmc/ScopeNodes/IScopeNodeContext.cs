/*
 * Gives a scope node deferred access to the configuration manager and to the event source that
 * reports subset updates.
 */
using System;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public interface IScopeNodeContext
    {
        Func<IConfigurationManager> ConfigurationManager { get; }
        Func<ISubsetUpdatesEventSource> SubsetUpdatesEventSource { get; }
    }
}

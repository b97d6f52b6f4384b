/*
 * Adapts a console container declaration into an IScopeNodeContext by exposing its local
 * configuration storage and its subset status notifier as factory delegates.
 */
using System;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public sealed class MmcBoundScopeNodeContext : IScopeNodeContext
    {
        public MmcBoundScopeNodeContext(CommonConsoleContainer consoleContainerDeclaration)
        {
            // The lambdas capture the declaration and call its accessors on each invocation, so
            // nothing is resolved at construction time and every call asks the container again.
            ConfigurationManager = () => consoleContainerDeclaration.LocalStorage();
            SubsetUpdatesEventSource = () => consoleContainerDeclaration.SubsetStatusNotifier();
        }

        public Func<IConfigurationManager> ConfigurationManager
        {
            get; private set;
        }

        public Func<ISubsetUpdatesEventSource> SubsetUpdatesEventSource
        {
            get; private set;
        }
    }
}

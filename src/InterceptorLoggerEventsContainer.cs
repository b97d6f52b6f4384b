/*
 * Builds the logger event catalogue of an interceptor process and exposes it through
 * ILoggerEventsContainer. The constructor assigns two factories inherited from
 * LoggerEventsContainerBase. The first is a singleton EventRegistry that maps four subsystem names
 * to registries built from the event lists shared by the watchdog and the interceptors. The second
 * is a category code lookuper that the base class creates from the same container.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Logging;
using Enterprise.Common.LiteContainer;

namespace Renvilia.Containers
{
    /// <summary>
    /// The event catalogue of an interceptor process: the events it shares with the watchdog.
    /// </summary>
    public sealed class InterceptorLoggerEventsContainer : LoggerEventsContainerBase, ILoggerEventsContainer
    {
        public InterceptorLoggerEventsContainer(
            ILiteContainerContentManager container )
        {
            // The dictionary initializer calls Add for each entry, so a repeated subsystem key
            // would throw ArgumentException when the singleton is first built.
            LoggerEventRegistry = container.RegisterSingleton( () =>
                new EventRegistry( new Dictionary<string, SubsystemEventRegistry>
                    {
                        { "AntispamTransportAgent", LoggerEventsContainerUtils.CreateSubsystemEventRegistry( GetWatchdogAndInterceptorsCommonAntispamTransportAgentEvents() ) },
                        { "AntivirusMailboxAgent", LoggerEventsContainerUtils.CreateSubsystemEventRegistry( GetWatchdogAndInterceptorsCommonAntivirusMailboxAgentEvents() ) },
                        { "AntivirusTransportAgent", LoggerEventsContainerUtils.CreateSubsystemEventRegistry( GetWatchdogAndInterceptorsCommonAntivirusTransportAgentEvents() ) },
                        { "Configuration", LoggerEventsContainerUtils.CreateSubsystemEventRegistry( GetWatchdogAndInterceptorsCommonConfigurationEvents() ) }
                    } ) );

            LoggerCategoryCodesLookuper = CreateLoggerCategoryCodesLookuper( container );
        }

        /// <summary>
        /// These explicit implementations only hand the inherited factories out under the
        /// interface's names.
        /// </summary>
        Func<EventRegistry> ILoggerEventsContainer.LoggerEventRegistry { get { return LoggerEventRegistry; } }
        Func<CategoryCodeLookuper> ILoggerEventsContainer.LoggerCategoryCodesLookuper { get { return LoggerCategoryCodesLookuper; } }
    }
}

/*
 * Base for lite containers that hold a WatchdogContainer, given at construction, and pass
 * logging-singleton registration on to it.
 */
using System;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;

namespace Renvilia.Containers.Watchdog 
{
    public class WatchdogContainerBase : LiteContainerBase
    {
        protected WatchdogContainerBase(ILiteContainerContentManager container, WatchdogContainer watchdogContainer) : base(container)
        {
            WatchdogContainer = watchdogContainer;
        }

        protected WatchdogContainer WatchdogContainer { get; }

        /// <summary>
        /// Delegates wholly to the held watchdog container, passing both delegates unchanged and
        /// returning whatever factory it yields.
        /// </summary>
        protected Func<TInterface> RegisterLoggingSingleton<TInterface>(Func<TInterface> createObject, Func<IComponentIdAwareComponentLogger> getLogger)
        {
            return WatchdogContainer.RegisterLoggingSingleton(createObject, getLogger);
        }
    }
}

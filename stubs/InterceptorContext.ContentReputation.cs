// Stand-in for the maker's InterceptorContext.ContentReputation (not available here): plain.
using System;
using Enterprise.Common;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;

namespace InterceptorContext.ContentReputation
{
    public class ContentReputationQuarantineRegistry : global::BusinessRules.Antispam.ContentReputation.IContentReputationQuarantineRegistry
    {
        /// <summary>
        /// Every constructor argument is ignored in this stub.
        /// </summary>
        public ContentReputationQuarantineRegistry(uint v, IReactiveEventPublisher<ContentReputationQuarantineRegistryEvents> reactiveEventPublisher, ICurrentTimeProvider currentTimeProvider, IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan1, TimeSpan timeSpan2)
        {
        }
    }

    public enum ContentReputationQuarantineRegistryEvents
    {
    }

    public class ContentReputationSwitcher : global::BusinessRules.Antispam.ContentReputation.IContentReputationSwitcher
    {
        public object ContentReputationSettings { get; set; }
        public object KsnCloudSettingsSubset { get; set; }
    }
}

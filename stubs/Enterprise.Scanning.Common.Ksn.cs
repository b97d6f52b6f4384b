// Stand-in for the maker's Enterprise.Scanning.Common.Ksn (not available here): plain.
namespace Enterprise.Scanning.Common.Ksn
{
    using System;
    using System.Collections.Generic;
    using Enterprise.Configuration;
    using Enterprise.Eka.Interfaces;

    public sealed class ProxySettingsUpdater
    {
        public static readonly IEnumerable<Type> ProxySettingsInvalidatingSubsets = Type.EmptyTypes;

        public ProxySettingsUpdater(IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier, IInfrastructureFacade infrastructureFacade)
        {
        }
    }
}

// Stand-in for the maker's BusinessRules.Antispam.PreprocessFilters (not available here): plain.
using System;
using BusinessRules.Antispam.AddressMatching;
using BusinessRules.Antispam.Statistics;
using BusinessRules.Scanning.AcceptedDomains;
using Common.UserScanExclusion;
using Enterprise.Common.Logging;
using Enterprise.Statistics.Schema;
using InterceptorContext;

namespace BusinessRules.Antispam.PreprocessFilters
{
    public interface IAntispamPreprocessFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IAntispamTransportMessage>
    {
    }
}

namespace BusinessRules.Antispam.PreprocessFilters
{
    public class AntispamBasesStatusBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public AntispamBasesStatusBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, string v, AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }

    public class AntispamEngineDisabledSwitchBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public AntispamEngineDisabledSwitchBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, string v)
        {
        }
    }

    public class AntispamOutboundFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public AntispamOutboundFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IAcceptedDomainsProvider acceptedDomainsProvider, AntispamConfigurationProvider antispamConfigurationProvider, TrustedMessageChecker trustedMessageChecker, string v, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory, Func<LoggingComponentDataSink> value)
        {
        }
    }

    public class AntispamSwitchBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public AntispamSwitchBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, string v)
        {
        }
    }

    public class IpWhitelistBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public IpWhitelistBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IpAddressListMatcher ipAddressListMatcher, string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }

    public class PostmasterFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public PostmasterFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, string v, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }

    public class RecipientAddressBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public RecipientAddressBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, AntispamConfigurationProvider antispamConfigurationProvider, string v, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }
}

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
    public interface IAntispamPreprocessFilter
    {
    }
}

namespace BusinessRules.Antispam.PreprocessFilters
{
    public class AntispamBasesStatusBasedFilter
    {
        public AntispamBasesStatusBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, string v, AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }

    public class AntispamEngineDisabledSwitchBasedFilter
    {
        public AntispamEngineDisabledSwitchBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, string v)
        {
        }
    }

    public class AntispamOutboundFilter
    {
        public AntispamOutboundFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IAcceptedDomainsProvider acceptedDomainsProvider, AntispamConfigurationProvider antispamConfigurationProvider, TrustedMessageChecker trustedMessageChecker, string v, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory, Func<LoggingComponentDataSink> value)
        {
        }
    }

    public class AntispamSwitchBasedFilter
    {
        public AntispamSwitchBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, string v)
        {
        }
    }

    public class IpWhitelistBasedFilter
    {
        public IpWhitelistBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IpAddressListMatcher ipAddressListMatcher, string v, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }

    public class PostmasterFilter
    {
        public PostmasterFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, IComponentIdAwareComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, string v, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }

    public class RecipientAddressBasedFilter
    {
        public RecipientAddressBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, IComponentIdAwareComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, AntispamConfigurationProvider antispamConfigurationProvider, string v, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }
}

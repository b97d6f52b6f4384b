// Stand-in for the maker's BusinessRules.Antispam.PreprocessFilters.SenderIpFilter (not available here): plain.
using System;
using BusinessRules.Antispam.AddressMatching;
using BusinessRules.Antispam.Statistics;
using Enterprise.Statistics.Schema;
using InterceptorContext;

namespace BusinessRules.Antispam.PreprocessFilters.SenderIpFilter
{
    public class SenderAddressBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public SenderAddressBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, WhitelistSenderEmailAddressListMatcher whitelistSenderEmailAddressListMatcher, string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, Func<LoggingComponentDataSink> value, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory)
        {
        }
    }
}

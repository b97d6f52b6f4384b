// Stand-in for the maker's BusinessRules.Antivirus.PreprocessFilters (not available here): plain.
using System;
using BusinessRules.Antivirus.VersionProcessor;
using Enterprise.Common.Logging;
using Enterprise.Licensing;
using Enterprise.Statistics.Schema;
using InterceptorContext;

namespace BusinessRules.Antivirus.PreprocessFilters
{
    public class BusinessRulesAntivirusVerdict
    {
    }

    public interface IAntivirusTransportPreprocessFilter
    {
    }

    public interface IAntivirusVsapiPreprocessFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IVsapiMessage>
    {
    }
}

namespace BusinessRules.Antivirus.PreprocessFilters
{
    public class AntivirusTransportAddressBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public AntivirusTransportAddressBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, object value1, TransportAntivirusSettings transportAntivirusSettings, Func<LoggingComponentDataSink> value2, string v)
        {
        }
    }

    public class AntivirusTransportBasesStatusBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public AntivirusTransportBasesStatusBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, object value, AntivirusBasesStatusHolder antivirusBasesStatusHolder)
        {
        }
    }

    public class AntivirusTransportLicenseBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public AntivirusTransportLicenseBasedFilter(LicenseBasedFilterParameters<IAntivirusTransportMessage> filterParameters, object value)
        {
        }
    }

    public class AntivirusTransportStampBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public AntivirusTransportStampBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger)
        {
        }

        public TransportAntivirusSettings AntivirusSettings { get; set; }
    }

    public class AntivirusTransportSwitchBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public AntivirusTransportSwitchBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, object value, TransportAntivirusSettings transportAntivirusSettings)
        {
        }
    }
}

// Stand-in for the maker's BusinessRules.Antispam.Antiphishing (not available here): plain.
using BusinessRules.Antispam.Antiphishing.OnScanActions;
using Common.UserScanExclusion;
using Enterprise.Common.Logging;
using Enterprise.ObjectStore;
using Enterprise.Scanning.Antiphishing;
using InterceptorContext;

namespace BusinessRules.Antispam.Antiphishing
{
    public interface IMelnotecAntiphishingScanner
    {
    }

    public enum AntiphishingScanningType
    {
    }
}

namespace BusinessRules.Antispam.Antiphishing
{
    public class AntiphishingMailCheckerStatusProvider : global::Enterprise.Common.Scanning.IEngineStatusProvider
    {
        public AntiphishingMailCheckerStatusProvider(IAntiphishingMailChecker antiphishingMailChecker, IObjectStore objectStore, ISupportInformationLogger supportInformationLogger)
        {
        }
    }

    public class AntiphishingProcessor : global::BusinessRules.Antispam.Antiphishing.IMelnotecAntiphishingScanner, global::BusinessRules.Antispam.Antiphishing.PreprocessFilters.IAntiphishingProcessor
    {
        public AntiphishingProcessor(IObjectStore objectStore, IAntiphishingMailChecker antiphishingMailChecker, IMimeParser mimeParser, AntispamConfigurationProvider antispamConfigurationProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, AntiphishingTransportScanningLogger antiphishingTransportScanningLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger2, FilterActionReactiveLogger filterActionReactiveLogger)
        {
        }

        public event System.EventHandler MessageScanned;
    }

    public enum AntiphishingProcessorEvents
    {
    }
}

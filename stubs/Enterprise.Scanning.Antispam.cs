// Stand-in for the maker's Enterprise.Scanning.Antispam (not available here; the antispam engine is not rebuilt): plain.
using System;
using BusinessRules.Antispam.AddressMatching;
using Enterprise.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Scanning.Antispam.Adapters;
using Exchange.Scanning.Antispam.Interfaces;

namespace Enterprise.Scanning.Antispam
{
    public interface IAntispamScanner
    {
    }
}

namespace Enterprise.Scanning.Antispam
{
    public enum AntispamScanResult
    {
        Error
    }
}

namespace Enterprise.Scanning.Antispam
{
    public class OutOfProcessAntispamCompiler : global::BusinessRules.Antispam.Statistics.IAntispamDataBaseCompiler
    {
        public OutOfProcessAntispamCompiler(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IComponentLogger<LogLevel> componentLogger, ICrashDumpCreator crashDumpCreator, SpecificComponentFailureStatisticsSender specificComponentFailureStatisticsSender, IProcessFailureEventSaver processFailureEventSaver, AntispamLogLevelProvider antispamLogLevelProvider, Func<TimeSpan> value, object v1, string v2, string v3, string v4, string v5)
        {
        }
    }
}

namespace Enterprise.Scanning.Antispam
{
    public class AntispamMassMailAfterScanProcessor : global::BusinessRules.Antispam.OnScanActions.IAntispamAfterScanProcessor
    {
        public AntispamMassMailAfterScanProcessor(IResourceProvider resourceProvider, EmailAddressChecker emailAddressChecker1, EmailAddressChecker emailAddressChecker2, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class NullMimeParser
    {
    }

    public class TimeoutHandlingAntispamScanner : global::Enterprise.Scanning.Antispam.IAntispamScanner
    {
        public TimeoutHandlingAntispamScanner(AntispamScannerAdapterForPool antispamScannerAdapterForPool)
        {
        }
    }
}

// Stand-in for the maker's Enterprise.Scanning.Antispam.Adapters (not available here): plain.
using Enterprise.Common.Logging;

namespace Enterprise.Scanning.Antispam.Adapters
{
    public class AntispamScannerAdapterForPool
    {
        public AntispamScannerAdapterForPool(object v1, object v2, ISupportInformationLogger supportInformationLogger)
        {
        }
    }

    public class MimeParserAdapterForPool : global::Common.UserScanExclusion.IMimeParser
    {
        public MimeParserAdapterForPool(object v1, object v2, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}

// Stand-in for the maker's Exchange.Scanning.Antivirus.Bases (not available here): plain.
using System;
using Enterprise.Common;

namespace Exchange.Scanning.Antivirus.Bases
{
    public static class BasesExpirationChecker
    {
        public static object CreateAntispamBasesExpirationChecker(ICurrentTimeProvider currentTimeProvider)
        {
            return default;
        }

        public static object CreateAntivirusBasesExpirationChecker(ICurrentTimeProvider currentTimeProvider)
        {
            return default;
        }
    }
}
